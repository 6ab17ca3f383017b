/*
 * Xunit tests for the rating dialog. NewDialog builds the prefab's child tree by hand on an 800 by
 * 600 screen. Mouse presses or releases at offsets from the screen centre, and Stars reads the
 * five star sprites. The static success, mail and fail events report the outcome, and a hidden
 * root means the dialog closed.
 */
using UnityEngine;
using Xunit;

public class RateTests
{
	RateThisApp dialog;
	Transform root;

	/// <summary>
	/// Sprites get a square width and height, which later decides whether a click lands on them.
	/// </summary>
	static T Widget<T>(string name, Transform parent, float x = 0, float y = 0, int size = 0) where T : Component
	{
		T widget = Scene.Object(name, parent, x, y).AddComponent<T>();
		RTAUISprite sprite = widget as RTAUISprite;
		if (sprite != null)
		{
			sprite.width = sprite.height = size;
		}
		return widget;
	}

	/// <summary>
	/// The prefab on an 800x600 screen, one world unit a pixel: stars 80 wide at y 0, x -200 to 200;
	/// CloseBtn 50 wide at (300, 250); RateBtn 60 wide at (0, -200).
	/// </summary>
	void NewDialog()
	{
		Scene.New();
		Screen.width = 800;
		Screen.height = 600;
		dialog = Scene.Add<RateThisApp>("RateThisApp");
		root = Scene.Object("UI Root", dialog.transform).transform;
		Transform stars = Scene.Object("Stars", root).transform;
		for (int i = 1; i <= 5; i++)
		{
			// Star i sits at x 100i - 300, so stars 1 to 5 span -200 to 200.
			Widget<RTAUISprite>(i.ToString(), stars, 100 * i - 300, 0, 80);
		}
		Widget<RTAUISprite>("CloseBtn", root, 300, 250, 50);
		Widget<RTAUILabel>("Text", Widget<RTAUISprite>("RateBtn", root, 0, -200, 60).transform);
		Widget<Camera>("Camera", root).orthographicSize = 300;
		foreach (string name in new[] { "RatingChoose", "Text", "LikeText", "ContinueText" })
		{
			Widget<RTAUILabel>(name, root);
		}
		Widget<RTAUISprite>("LikeIcon", root);
		// The label is made after the TextBox so that FindChild can place it under the TextBox.
		Widget<RTAUIInput>("TextBox", root).label = Widget<RTAUILabel>("Label", root.FindChild("TextBox"));
		Scene.Frames(Scene.Dt);
	}

	static void Mouse(float x, float y, bool down)
	{
		// With orthographicSize 300 on a 600-pixel-high screen, one pixel is one unit, so the
		// offsets equal the widget coordinates.
		Input.SetMouse(new Vector3(Screen.width / 2 + x, Screen.height / 2 + y, 0), down);
		Scene.Frames(Scene.Dt);
	}

	bool Shown(string path)
	{
		return root.FindChild(path).gameObject.activeInHierarchy;
	}

	/// <summary>
	/// Escape, then a click on CloseBtn, while the dialog is hidden.
	/// </summary>
	static void EscapeAndCloseWhileHidden()
	{
		Input.SetKey(KeyCode.Escape, true);
		Scene.Frames(Scene.Dt);
		Input.SetKey(KeyCode.Escape, false);
		Mouse(300, 250, true);
		Mouse(300, 250, false);
	}

	string Stars()
	{
		string sprites = "";
		foreach (Transform star in root.FindChild("Stars"))
		{
			// Replacing the prefix leaves one " name" per star, in child order.
			sprites += star.GetComponent<RTAUISprite>().spriteName.Replace("rate_star_", " ");
		}
		return sprites;
	}

	[Fact]
	public void FourStarsOnACameraRaiseSuccess()
	{
		NewDialog();
		int given = 0;
		RateThisApp.RateThisAppSuccessEvent += stars => given = stars;
		Camera camera = Scene.Add<Camera>("Main", null);
		camera.transform.position = new Vector3(10, 20, 0);
		// ShowForCamera puts the dialog 2 units beyond the camera on z.
		dialog.ShowForCamera(camera);
		Scene.Near(new Vector3(10, 20, 2), dialog.transform.position);
		Assert.True(Shown("Stars/1") && Shown("Text") && Shown("RatingChoose"));
		Assert.False(Shown("LikeText") || Shown("ContinueText") || Shown("TextBox") || Shown("RateBtn"));

		// Pressing at x 100 lights star 4 and every star below it, as bad, bad, medium and happy,
		// while star 5 stays off.
		Mouse(100, 0, true);
		Assert.Equal(" bad_on bad_on medium_on happy_on happy_off", Stars());
		Mouse(100, 0, false);
		Assert.Equal(4, given);
		Assert.False(root.gameObject.activeInHierarchy);
	}

	[Fact]
	public void FewStarsOpenTheMailBoxThatSends()
	{
		NewDialog();
		int given = 0;
		string mail = null;
		RateThisApp.RateThisAppSuccessWithMailEvent += (stars, text) => { given = stars; mail = text; };
		dialog.Show(true);
		Mouse(0, 0, true);
		// A press outside the stars turns every star off again.
		Mouse(200, 200, true);
		Mouse(200, 200, false);
		Assert.Equal(" bad_off bad_off medium_off happy_off happy_off", Stars());

		Mouse(100, 0, true);
		// Dragging from star 4 to star 2 leaves two stars lit. Releasing at two stars opens the
		// mail box rather than raising success.
		Mouse(-100, 0, true);
		Assert.Equal(" bad_on bad_on medium_off happy_off happy_off", Stars());
		Mouse(-100, 0, false);
		Assert.True(Shown("TextBox") && Shown("RateBtn"));
		Assert.Equal("emailText", root.FindChild("Text").GetComponent<RTAUILabel>().text);
		Assert.Equal("Send Mail", root.FindChild("RateBtn/Text").GetComponent<RTAUILabel>().text);

		root.FindChild("TextBox").GetComponent<RTAUIInput>().value = "more levels";
		Mouse(0, -200, true);
		Mouse(0, -200, false);
		Assert.Equal(2, given);
		Assert.Equal("more levels", mail);
		Assert.False(root.gameObject.activeInHierarchy);
		dialog.Show(true);
		// Showing again puts back the rating text.
		Assert.Equal("Rate this application", root.FindChild("Text").GetComponent<RTAUILabel>().text);
	}

	[Fact]
	public void CloseAndEscapeFailOtherShowsAndParking()
	{
		NewDialog();
		int failed = 0;
		RateThisApp.RateThisAppFailEvent += () => failed++;
		EscapeAndCloseWhileHidden();
		Assert.Equal(0, failed);
		dialog.Show(true);
		RTAUISprite close = root.FindChild("CloseBtn").GetComponent<RTAUISprite>();
		Mouse(300, 250, true);
		// CloseBtn shrinks from 50 to 40 while pressed and comes back on release, which fails the
		// rating.
		Assert.Equal(40, close.width);
		Mouse(300, 250, false);
		Assert.Equal(50, close.width);
		Assert.Equal(1, failed);
		Assert.False(root.gameObject.activeInHierarchy);
		EscapeAndCloseWhileHidden();
		Assert.Equal(1, failed);

		dialog.Show(true);
		Input.SetKey(KeyCode.Escape, true);
		Scene.Frames(Scene.Dt);
		Assert.Equal(2, failed);

		dialog.Show(RateThisApp.RTAType.Like);
		Assert.True(Shown("LikeText") && Shown("LikeIcon") && Shown("RateBtn"));
		dialog.Show(RateThisApp.RTAType.Continue);
		Assert.True(Shown("ContinueText") && Shown("RateBtn") && !Shown("LikeText"));

		Screen.width = 600;
		Screen.height = 800;
		dialog.SetForCamera(Scene.Add<Camera>("Main"));
		// On this 600 by 800 screen, SetForCamera parks the dialog at (-1000, -1000, -2000) at
		// half scale.
		Assert.Equal(new Vector3(-1000, -1000, -2000), dialog.transform.position);
		Assert.Equal(new Vector3(0.5f, 0.5f, 1), dialog.transform.localScale);

		// A screen pixel is now 0.75 units: the half-scale CloseBtn, 25 units wide, spans 183.3 to
		// 216.7 px right of the centre and is centred 166.7 px above it.
		Mouse(225, 166.7f, true);
		Mouse(225, 166.7f, false);
		Assert.Equal(2, failed);
		// 210 px lies inside the button and fails the rating, while 225 px was past the 216.7 px
		// edge and missed.
		Mouse(210, 166.7f, true);
		Mouse(210, 166.7f, false);
		Assert.Equal(3, failed);
	}
}
