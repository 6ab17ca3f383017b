/*
 * Holds game-wide static state and static events. Each On method raises its event only when
 * something has subscribed, so a call with no listeners does nothing, though OnChangeMode still
 * stores the mode. The behaviour's Start opens the panel named MainMenu, which must already be
 * registered or the dictionary lookup throws.
 */
using UnityEngine;
using System;

public class GameManager : MonoBehaviour {

	public static GameMode gameMode = GameMode.NormalMode;

	public static int LastScore = 0;

	public static bool isGamePaused = false;

	/// <summary>
	/// While true, ShowPanelCommand and BackCommand ignore presses.
	/// </summary>
	public static bool buttonsBlocked = false;

	public static event Action eventStartGame;

	public static void OnStartGame()
	{
		if (eventStartGame != null)
		{
			eventStartGame();
		}
	}

	public static event Action<int> eventNextLevel;

	public static void OnNextLevel(int level)
	{
		if (eventNextLevel != null)
		{
			eventNextLevel(level);
		}
	}

	public static event Action<GameMode> EventChangeMode;

	/// <summary>
	/// Sets gameMode before the listeners hear of it.
	/// </summary>
	public static void OnChangeMode(GameMode mode)
	{
		gameMode = mode;
		if (EventChangeMode != null)
		{
			EventChangeMode(mode);
		}
	}

	public static event Action<float> EventLineLenghtChange;

	public static void OnLineLenghtChange(float delta)
	{
		if (EventLineLenghtChange != null)
		{
			EventLineLenghtChange(delta);
		}
	}

	public static bool IsButtonsBlocked() {
		return buttonsBlocked;
	}

	void Start () {
		// hideCurrent only matters when another panel is already open.
		PanelManager.ShowPanel("MainMenu", true);
	}
}
