using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Panels register by their object's name; one is current, and the ones left behind form the history
/// that ShowPreviousPanel walks back.
/// </summary>
public static class PanelManager {

	public static event Action<string> EventPanelOpened;

	public static void OnPanelOpened(string panelName)
	{
		if (EventPanelOpened != null)
		{
			EventPanelOpened(panelName);
		}
	}

	public static Panel currentPanel;

	private static Dictionary<string, Panel> panels = new Dictionary<string, Panel>();

	private static List<Panel> history = new List<Panel>();

	private static int openedPanels = 0;

	public static void RegisterPanel (Panel panel) {
		panels[panel.gameObject.name] = panel;
	}

	public static void ShowPanel (string panelName, bool hideCurrent) {
		Panel panel = panels[panelName];
		if (currentPanel != null) {
			if (hideCurrent) {
				currentPanel.Hide();
			}
			history.Add(currentPanel);
		} else {
			// The scene loads every panel shown so it registers; the first one opened hides the rest.
			foreach (Panel other in panels.Values) {
				if (other != panel) {
					other.Hide();
				}
			}
		}
		Open(panel);
	}

	public static void ShowPreviousPanel () {
		if (history.Count == 0) {
			return;
		}
		Panel previous = history[history.Count - 1];
		history.RemoveAt(history.Count - 1);
		currentPanel.Hide();
		Open(previous);
	}

	/// <summary>
	/// True while the first panel ever opened is the one shown, so it can appear without a fade.
	/// </summary>
	public static bool IsFirstOpenPanel () {
		return openedPanels == 1;
	}

	private static void Open (Panel panel) {
		currentPanel = panel;
		openedPanels++;
		panel.Show();
		OnPanelOpened(panel.gameObject.name);
	}
}
