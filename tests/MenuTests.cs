/*
 * Xunit tests for panel switching and fades, blocked buttons, delayed window activation, level
 * colours, the pressed button colour and reward buttons. Menu builds a GameManager and an SFX
 * source with one "click" clip. It adds a main and a settings panel, each with an image at alpha
 * 0.8 and a fade component, then an open command under the main panel and a back command under
 * settings. PanelManager's static currentPanel and EventPanelOpened show which panel is current.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	AudioSource sound;
	Panel main;
	Panel settings;
	ShowPanelCommand open;
	BackCommand back;

	/// <summary>
	/// The image's 0.8 alpha is the level a fade rises to.
	/// </summary>
	static Panel NewPanel(string name)
	{
		GameObject go = Scene.Object(name);
		go.AddComponent<Image>().color = new Color(1, 1, 1, 0.8f);
		go.AddComponent<AnimFadeImage>();
		return go.AddComponent<Panel>();
	}

	void Menu()
	{
		Scene.New();
		Scene.Add<GameManager>("GameManager");
		GameObject sfx = Scene.Object("SFX");
		sound = sfx.AddComponent<AudioSource>();
		sfx.AddComponent<SFX>().clips = new[] { new AudioClip { name = "click" } };
		main = NewPanel("MainMenu");
		settings = NewPanel("Settings");
		open = Scene.Add<ShowPanelCommand>("OpenSettings", main.transform);
		open.openPanel = "Settings";
		back = Scene.Add<BackCommand>("Back", settings.transform);
		// This first frame makes the main panel current.
		Scene.Frames(Scene.Dt);
	}

	static float Alpha(Panel panel)
	{
		return panel.GetComponent<Image>().canvasRenderer.GetAlpha();
	}

	[Fact]
	public void OpenPanelThenBackSwitchesPanelsWithAClick()
	{
		Menu();
		string opened = null;
		PanelManager.EventPanelOpened += name => opened = name;
		Assert.Same(main, PanelManager.currentPanel);

		// The switch, the event and the single click happen at once. The old panel stays active
		// for a hide that ends between 1.9 and 2.1 s.
		open.OpenPanel();
		Assert.Same(settings, PanelManager.currentPanel);
		Assert.Equal("Settings", opened);
		Assert.Equal("click", Assert.Single(sound.played).name);
		Scene.Frames(1.9f);
		Assert.True(main.gameObject.activeInHierarchy);
		Scene.Frames(0.2f);
		Assert.False(main.gameObject.activeInHierarchy);

		back.Back();
		Assert.Same(main, PanelManager.currentPanel);
		Assert.Equal("MainMenu", opened);
		Assert.Equal(2, sound.played.Count);
		Scene.Frames(2.1f);
		Assert.True(main.gameObject.activeInHierarchy);
		Assert.False(settings.gameObject.activeInHierarchy);

		// With hideCurrentPanel off, the main panel is neither hidden nor faded and keeps its 0.8
		// alpha.
		open.hideCurrentPanel = false;
		open.OpenPanel();
		Scene.Frames(2.1f);
		Assert.Same(settings, PanelManager.currentPanel);
		Assert.True(main.gameObject.activeInHierarchy);
		Assert.Equal(0.8f, Alpha(main));
	}

	[Fact]
	public void BlockedButtonsDoNothingAndPlayNoSound()
	{
		Menu();
		GameManager.buttonsBlocked = true;
		open.OpenPanel();
		back.Back();
		Assert.Same(main, PanelManager.currentPanel);
		Assert.Empty(sound.played);
	}

	[Fact]
	public void PanelShownAgainWithinItsHideStaysActive()
	{
		Menu();
		// Going back at 1 s, inside the main panel's 2 s hide, leaves it active 3 s later.
		open.OpenPanel();
		Scene.Frames(1);
		back.Back();
		Scene.Frames(3);
		Assert.True(main.gameObject.activeInHierarchy);
	}

	[Fact]
	public void FirstPanelAppearsAtOnceLaterShowsFade()
	{
		Menu();
		Assert.Equal(0.8f, Alpha(main));
		Scene.Frames(2.1f);
		Assert.False(settings.gameObject.activeInHierarchy);
		open.OpenPanel();
		FadesIn(settings);
		Assert.Equal(0, Alpha(main));
		Scene.Frames(2);
		back.Back();
		FadesIn(main);
	}

	/// <summary>
	/// A panel just shown rises from 0 to its image's 0.8 over 0.3 s.
	/// </summary>
	static void FadesIn(Panel panel)
	{
		Assert.Equal(0, Alpha(panel));
		// A linear rise reaches 0.8 × 0.125 / 0.3 ≈ 0.333 at 0.125 s. By 0.375 s it is past 0.3 s
		// and full.
		Scene.Frames(0.125f);
		Assert.InRange(Alpha(panel), 0.3f, 0.35f);
		Scene.Frames(0.25f);
		Assert.Equal(0.8f, Alpha(panel));
	}

	[Fact]
	public void WindowActivatesTwoSecondsAfterStartOrAtOnce()
	{
		Scene.New();
		MenuNavManager nav = Scene.Add<MenuNavManager>("Nav");
		MenuNavWindow window = Scene.Add<MenuNavWindow>("Spider");
		window.gameObject.AddComponent<SpiderActiveWindowOnStart>();
		// The window is still not active at 1.9 s and is active by 2.1 s, while ActivateWindow
		// sets its window at once.
		Scene.Frames(1.9f);
		Assert.Null(nav.activeWindow);
		Scene.Frames(0.2f);
		Assert.Same(window, nav.activeWindow);

		ActivateWindow activate = Scene.Add<ActivateWindow>("Button");
		activate.window = Scene.Add<MenuNavWindow>("Other");
		activate.Activate();
		Assert.Same(activate.window, nav.activeWindow);
	}

	[Fact]
	public void LevelColoursCycleByModeAndReset()
	{
		Scene.New();
		Color[] colors = { new Color(0.1f, 0, 0), new Color(0.2f, 0, 0), new Color(0.3f, 0, 0), new Color(0.4f, 0, 0) };
		ColorsManager manager = Scene.Add<ColorsManager>("Colors");
		manager.levelColors = colors;
		manager.obstacleMaterial = new Material();
		Image image = Scene.Add<Image>("Tinted");
		image.gameObject.AddComponent<ColorElement>();
		Text text = Scene.Add<Text>("Label");
		text.gameObject.AddComponent<ColorElement>();
		Scene.Frames(Scene.Dt);
		Assert.Equal(colors[0], manager.obstacleMaterial.color);
		Assert.Equal(colors[0], image.color);

		// Ending on 0 checks the wrap from the last colour back to the first. UI elements take the
		// new colour at once, while the material lags and reaches it within 0.5 s.
		foreach (int i in new[] { 1, 2, 3, 0 })
		{
			GameManager.OnNextLevel(i);
			Assert.Equal(colors[i], image.color);
			Assert.Equal(colors[i], text.color);
			Assert.NotEqual(colors[i], manager.obstacleMaterial.color);
			Scene.Frames(0.5f);
			Assert.Equal(colors[i], manager.obstacleMaterial.color);
		}

		// In easy mode the image starts at colour 0 and is at colour 1 0.125 s later. Level 1 then
		// gives colour 2, and opening MainMenu sets the material to colour 1. The score colour is
		// colour 2's red with 0.1 green and blue.
		GameManager.OnChangeMode(GameMode.EasyMode);
		Assert.Equal(colors[0], image.color);
		Scene.Frames(0.125f);
		Assert.Equal(colors[1], image.color);
		GameManager.OnNextLevel(1);
		Assert.Equal(colors[2], image.color);
		PanelManager.OnPanelOpened("MainMenu");
		Assert.Equal(colors[1], manager.obstacleMaterial.color);
		Assert.Equal(new Color(0.3f, 0.1f, 0.1f, 1), manager.GetCurrentColorForScores());
	}

	[Fact]
	public void ButtonsViewSetsThePressedColour()
	{
		Scene.New();
		Button button = Scene.Add<Button>("Button");
		button.gameObject.AddComponent<ButtonsView>();
		Scene.Frames(Scene.Dt);
		Assert.Equal(new Color(0.7f, 0.7f, 0.7f, 1), button.colors.pressedColor);
	}

	[Fact]
	public void RewardButtonsFollowTheRewardAmount()
	{
		Scene.New();
		GameObject panel = Scene.Object("Rewards");
		GameObject coin = Scene.Object("Coin", panel.transform);
		GameObject center = Scene.Object("Center", panel.transform, 2, 3);
		ButtonsRewardCont rewards = panel.AddComponent<ButtonsRewardCont>();
		rewards.listDeactiveWhenRewardZero.Add(coin);
		rewards.centerObjWhenDeactive = center;
		// With no video reward the coin is hidden and the centre object's y goes to 0, with x
		// kept. Turning the panel off and on applies a reward of 5, and a ShowPanel message
		// applies a reward of 0.
		Scene.Frames(Scene.Dt);
		Assert.False(coin.activeInHierarchy);
		Assert.Equal(new Vector3(2, 0, 0), center.transform.localPosition);

		PluginManagerBinding.Ins.rewardAmounts[RewardType.Video] = 5;
		panel.SetActive(false);
		panel.SetActive(true);
		Assert.True(coin.activeInHierarchy);
		Assert.Equal(new Vector3(2, 3, 0), center.transform.localPosition);

		PluginManagerBinding.Ins.rewardAmounts[RewardType.Video] = 0;
		panel.BroadcastMessage("ShowPanel", SendMessageOptions.DontRequireReceiver);
		Assert.False(coin.activeInHierarchy);
	}
}
