// The host's part, as Unity would play it: builds one scene out of the game's own components with
// their inspector fields wired, runs frames with a player's inputs on the way, and prints what the
// scripts produce. Every printed value comes from the scripts.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// One frame lasts a thirtieth of a second. Host.Run stops once passed reaches seconds minus
	/// half a frame, so Run(1) gives 30 frames, Run(1.5f) gives 45 and Run(0.5f) gives 15.
	/// </summary>
	const float FrameTime = 1f / 30f;

	static AudioSource audio;
	static MenuNavManager nav;
	static Text ropeReduceText;

	static GameObject Object(string name, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go;
	}

	static Panel NewPanel(string name)
	{
		GameObject go = Object(name);
		go.AddComponent<Image>().color = new Color(1, 1, 1, 0.9f);
		go.AddComponent<AnimFadeImage>();
		return go.AddComponent<Panel>();
	}

	static void Main()
	{
		// This must come before any object is made. NewScene resets the clock, screen and input
		// and turns loading on, so the components added below wait for the first frame to wake,
		// after their fields are wired.
		Host.NewScene();
		Object("GameManager").AddComponent<GameManager>();
		Panel main = NewPanel("MainMenu");
		Panel settings = NewPanel("Settings");
		ShowPanelCommand open = Object("SettingsButton", main.transform).AddComponent<ShowPanelCommand>();
		// Panels register under their object's name, so this string has to match the "Settings"
		// object made above.
		open.openPanel = "Settings";
		BackCommand back = Object("BackButton", settings.transform).AddComponent<BackCommand>();

		GameObject sfx = Object("SFX");
		audio = sfx.AddComponent<AudioSource>();
		// SFX indexes clips by Sounds. Its only value, Button, is 0, so button sounds play
		// "click".
		sfx.AddComponent<SFX>().clips = new[] { new AudioClip { name = "click" } };

		ColorsManager colors = Object("ColorsManager").AddComponent<ColorsManager>();
		colors.levelColors = new[] { new Color(0.9f, 0.3f, 0.3f), new Color(0.3f, 0.7f, 0.9f), new Color(0.4f, 0.8f, 0.4f) };
		colors.obstacleMaterial = new Material { name = "Obstacle" };
		GameObject title = Object("Title", main.transform);
		title.AddComponent<Text>().text = "MAIN MENU";
		title.AddComponent<ColorElement>();

		nav = Object("MenuNavManager").AddComponent<MenuNavManager>();
		GameObject spider = Object("SpiderWindow");
		spider.AddComponent<MenuNavWindow>();
		spider.AddComponent<SpiderActiveWindowOnStart>();

		LineLenght line = Object("LineLenght", settings.transform).AddComponent<LineLenght>();
		line.slider = Object("Slider", line.transform).AddComponent<Slider>();
		line.text_lineLenght = Object("DeltaText", line.transform).AddComponent<Text>();
		line.button_ropeReduceText = ropeReduceText = Object("RopeReduceText", line.transform).AddComponent<Text>();

		Object("HUDFPS").AddComponent<HUDFPS>();
		Object("PadInput").AddComponent<PadInput>().debug = false;
		Object("PlayerPrefsHelper").AddComponent<PlayerPrefsHelper>();

		// The first frame wakes the active objects and then runs Start, where GameManager opens
		// MainMenu.
		Run(1, "start");
		open.OpenPanel();
		Run(1, "open Settings");
		line.OnClickRopeReduce();
		Run(1, "press rope reduce");
		back.Back();
		Run(1, "go back");
		Input.SetJoystickNames("MOGA");
		Run(1.5f, "a pad named MOGA connects");
		Input.SetKey(KeyCode.JoystickButton0, true);
		Run(0.5f, "press A");
		Console.WriteLine("pad: " + PadInput.padInputData.padName + ", button A held: " + PadInput.padInputData.buttonA);

		Host.Quit();
		// The label is read after Quit, so it shows the text as it stood when quitting.
		Console.WriteLine("quit: PlayerPrefsHelper saved; the next run starts with \"" + ropeReduceText.text + "\"");
	}

	static void Run(float seconds, string input)
	{
		Host.Run(seconds, FrameTime);
		Console.WriteLine("after " + input + " (t = " + Time.time.ToString("F1") + " s):");
		// The first frame's GameManager.Start sets currentPanel, so it is not null by the time Run
		// prints.
		Console.WriteLine("  panel open: " + PanelManager.currentPanel.name);
		// AudioSource.played is never cleared here, so each report lists every sound played since
		// the scene began.
		Console.WriteLine("  sounds played: " + string.Join(", ", audio.played.ConvertAll(clip => clip.name)));
		Console.WriteLine("  colour: " + ColorsManager.ins.GetCurrentColor());
		Console.WriteLine("  active window: " + (nav.activeWindow == null ? "none" : nav.activeWindow.name));
		Console.WriteLine("  rope reduce: " + ropeReduceText.text);
		// Host.Frame clears drawn at the start of each frame, so only the last frame's labels
		// appear.
		Console.WriteLine("  labels: " + string.Join(" | ", Host.drawn.FindAll(d => d.kind == "Label").ConvertAll(d => d.text)));
	}
}
