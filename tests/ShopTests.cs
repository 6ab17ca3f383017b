/*
 * Xunit tests for the shop: which character is shown, shop item views and unlocks, the swing after
 * a purchase and the small-cube burst. Characters get 25 colours whose red is i / 25, with colour
 * 1 fully transparent. SmallCubesController is given a blue cube prefab and a 2 by 1 body at (1,
 * 2). NewShopItem builds a whole shop panel, runs one frame and shows the panel.
 */
using System;
using UnityEngine;
using Xunit;

public class ShopTests
{
	static readonly Color Main = new Color(0.2f, 0.4f, 0.6f, 1);

	static Character NewCharacter(Transform parent, EnumCharacters type)
	{
		Character character = Scene.Add<Character>(type.ToString(), parent);
		character.type = type;
		character.mainColor = Main;
		character.colors = new Color[25];
		for (int i = 0; i < 25; i++)
		{
			// Colour 1's alpha of 0 is what makes that cube take the main colour instead.
			character.colors[i] = new Color(i / 25f, 0, 0, i == 1 ? 0 : 1);
		}
		return character;
	}

	static ShowCharacter NewShowCharacter(Transform parent)
	{
		ShowCharacter show = Scene.Add<ShowCharacter>("ShowCharacter", parent);
		// Added in this order, the children line up with listCharacters indices 0, 1 and 2.
		NewCharacter(show.transform, EnumCharacters.SquareGuy);
		NewCharacter(show.transform, EnumCharacters.Squarosaurus);
		NewCharacter(show.transform, EnumCharacters.Squareman);
		return show;
	}

	static SmallCubesController NewCubes(Transform parent, bool withBody)
	{
		SmallCubesController cubes = Scene.Add<SmallCubesController>("Cubes", parent);
		cubes.prefSmallCubes = Scene.Object("Cube");
		cubes.prefSmallCubes.AddComponent<Renderer>().sharedMaterial = new Material { color = new Color(0, 0, 1, 1) };
		cubes.prefSmallCubes.AddComponent<Rigidbody2D>();
		cubes.characterRender = Scene.Object("Body", null, 1, 2);
		cubes.characterRender.transform.localScale = new Vector3(2, 1, 1);
		cubes.characterRender.AddComponent<Renderer>();
		// The render and the rigid body share one object. With withBody that object carries a mass
		// of 5, which the cubes split.
		cubes.characterRigidBody = cubes.characterRender;
		if (withBody)
		{
			cubes.characterRender.AddComponent<Rigidbody2D>().mass = 5;
		}
		return cubes;
	}

	static bool[] Shown(ShowCharacter show)
	{
		return show.listCharacters.ConvertAll(c => c.gameObject.activeInHierarchy).ToArray();
	}

	[Fact]
	public void ShowCharacterKeepsOnlyTheChosenChildActive()
	{
		Scene.New();
		ShowCharacter show = NewShowCharacter(null);
		Scene.Frames(Scene.Dt);
		show.ActiveCharacter(EnumCharacters.Squarosaurus);
		Assert.Equal(new[] { false, true, false }, Shown(show));
		Assert.Same(show.listCharacters[1], show.showedCharacter);

		// ActiveCharacter leaves an extra active child alone when the choice is unchanged, and a
		// later DeactiveAllCharacters clears all of them.
		show.listCharacters[0].gameObject.SetActive(true);
		show.ActiveCharacter(EnumCharacters.Squarosaurus);
		Assert.Equal(new[] { true, true, false }, Shown(show));

		show.DeactiveAllCharacters();
		Assert.Equal(new[] { false, false, false }, Shown(show));
		show.ActiveCharacter(EnumCharacters.Squarosaurus);
		Assert.Equal(new[] { false, true, false }, Shown(show));
	}

	GUICharacter gui;
	SmallCubesController cubes;
	Panel panel;

	ShopItem NewShopItem(EnumCharacters type, bool activated = false)
	{
		Scene.New();
		Scene.Add<SquareShop>("SquareShop").crossPromoCharacters.Add(new CrossPromoCharacter(EnumCharacters.Squareman, "app", activated));
		panel = Scene.Add<Panel>("Shop");
		gui = Scene.Add<GUICharacter>("GUICharacter", panel.transform);
		gui.showCharacter = NewShowCharacter(gui.transform);
		gui.connectedAnchor = Scene.Object("Anchor", gui.transform);
		cubes = NewCubes(panel.transform, false);
		ShopItem item = Scene.Add<ShopItem>("Item", panel.transform);
		item.type = type;
		item.guiCharacter = gui;
		item.smallCubesController = cubes;
		item.curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1)) { postWrapMode = WrapMode.PingPong };
		Scene.Frames(Scene.Dt);
		panel.Show();
		return item;
	}

	[Fact]
	public void ShopItemPicksTheViewForTheCharacter()
	{
		// A locked SquareGuy is Grey, RandomSquareGuy is Normal, a cross-promo Squareman not yet
		// activated is Dark, and an activated one is Normal.
		NewShopItem(EnumCharacters.SquareGuy);
		Assert.Same(gui.showCharacter.listCharacters[0], gui.showCharacter.showedCharacter);
		Assert.True(gui.showCharacter.showedCharacter.gameObject.activeInHierarchy);
		Assert.Equal(GUICharacter.View.Grey, gui.view);
		NewShopItem(EnumCharacters.RandomSquareGuy);
		Assert.Equal(GUICharacter.View.Normal, gui.view);
		NewShopItem(EnumCharacters.Squareman);
		Assert.Equal(GUICharacter.View.Dark, gui.view);
		NewShopItem(EnumCharacters.Squareman, true);
		Assert.Equal(GUICharacter.View.Normal, gui.view);

		Scene.New();
		// The UnlockedSquareGuy pref unlocks SquareGuy alone, and Conf.unlockedAll, false after
		// the reset, unlocks the rest.
		PlayerPrefs.SetInt("UnlockedSquareGuy", 1);
		Assert.True(SquareShop.IsCharacterUnlocked(EnumCharacters.SquareGuy));
		Assert.False(SquareShop.IsCharacterUnlocked(EnumCharacters.Squarosaurus));
		Assert.False(Conf.unlockedAll);
		Conf.unlockedAll = true;
		Assert.True(SquareShop.IsCharacterUnlocked(EnumCharacters.Squarosaurus));
	}

	static float AnchorAngle(GUICharacter gui)
	{
		Quaternion q = gui.connectedAnchor.transform.rotation;
		// For a rotation about z only, q is (0, 0, sin(θ/2), cos(θ/2)), so 2 atan2(z, w) gives θ.
		// For example, 20 degrees gives z ≈ 0.174 and w ≈ 0.985.
		return (float)(2 * Math.Atan2(q.z, q.w) * 180 / Math.PI);
	}

	[Fact]
	public void ShopItemShowsBoughtSwingsAndHides()
	{
		ShopItem item = NewShopItem(EnumCharacters.Squarosaurus);
		item.ShowItem();
		Assert.Equal(-1, item.transform.localPosition.z);
		Assert.True(gui.isHQ);
		item.HideItem();
		Assert.Equal(1, item.transform.localPosition.z);
		Assert.False(gui.isHQ);

		item.Bought();
		Assert.True(cubes.listSmallCubes.TrueForAll(c => c.activeInHierarchy));
		// Cube 0 takes colour 0, whose red is 0 / 25.
		Assert.Equal(new Color(0, 0, 0, 1), cubes.listSmallCubes[0].renderer.material.color);
		float min = 90, max = -90;
		// 48 frames of 1/16 s make 3 s. Over that time the anchor swings out to between 7 and 20
		// degrees each way, and every cube is gone by the end.
		for (int i = 0; i < 48; i++)
		{
			Scene.Frames(Scene.Dt);
			min = Math.Min(min, AnchorAngle(gui));
			max = Math.Max(max, AnchorAngle(gui));
		}
		Assert.InRange(min, -20.01f, -7);
		Assert.InRange(max, 7, 20.01f);
		Assert.True(cubes.listSmallCubes.TrueForAll(c => !c.activeInHierarchy));

		// Hiding the panel stops the swing and leaves no character active.
		panel.Hide();
		float angle = AnchorAngle(gui);
		Scene.Frames(0.5f);
		Assert.Equal(angle, AnchorAngle(gui));
		Assert.Null(gui.showCharacter.listCharacters.Find(c => c.gameObject.activeInHierarchy));
	}

	[Fact]
	public void SmallCubesBurstInRowsWithTheCharactersColours()
	{
		Scene.New();
		cubes = NewCubes(null, true);
		Character character = NewCharacter(null, EnumCharacters.SquareGuy);
		// A zero push builds the 25 cubes but leaves them inactive.
		cubes.SetSmallCubes(Vector2.zero, character);
		Scene.Frames(Scene.Dt);
		Assert.Equal(25, cubes.listSmallCubes.Count);
		Assert.True(cubes.listSmallCubes.TrueForAll(c => !c.activeInHierarchy));

		cubes.SetSmallCubes(new Vector2(1, 0), character);
		GameObject first = cubes.listSmallCubes[0];
		// The 2 by 1 body around (1, 2) is cut into 5 by 5 cubes, each 0.4 by 0.2. The first is
		// centred at (0.2, 2.4) and the last at (1.8, 1.6), and the cubes are unparented.
		Scene.Near(new Vector3(0.2f, 2.4f, 0), first.transform.position);
		Scene.Near(new Vector3(1.8f, 1.6f, 0), cubes.listSmallCubes[24].transform.position);
		Scene.Near(new Vector3(0.4f, 0.2f, 0.4f), first.transform.localScale);
		Assert.True(first.activeInHierarchy);
		Assert.Null(first.transform.parent);
		Assert.Equal(character.colors[2], cubes.listSmallCubes[2].renderer.material.color);
		Assert.Equal(Main, cubes.listSmallCubes[1].renderer.sharedMaterial.color);
		// The body's mass of 5 is shared as 5 / 25 per cube, and a push of 1 gives an x speed
		// between 10 and 30.
		Assert.Equal(5 / 25f, first.rigidbody2D.mass);
		Assert.InRange(first.rigidbody2D.velocity.x, 2 / 0.2f, 6 / 0.2f);

		cubes.DeactiveSmallCubes();
		Assert.False(first.activeInHierarchy);
		// Deactivating also zeroes each cube's velocity.
		Assert.Equal(0, first.rigidbody2D.velocity.x);
	}

	[Fact]
	public void GreySmallCubesUseGreyscaleAndUnitScale()
	{
		Scene.New();
		cubes = NewCubes(null, false);
		cubes.isGrey = true;
		Character character = NewCharacter(null, EnumCharacters.SquareGuy);
		Scene.Frames(Scene.Dt);
		cubes.SetSmallCubes(Vector2.zero, character);
		GameObject cube = cubes.listSmallCubes[2];
		// The grey value is 0.389 times colour 2's red of 2 / 25, about 0.031. Grey cubes keep a
		// scale of 1, and with no Rigidbody2D on the body each cube gets a mass of 1 / 25.
		float grey = 0.389f * (2 / 25f);
		Assert.Equal(new Color(grey, grey, grey, 1), cube.renderer.material.color);
		Assert.Equal(Vector3.one, cube.transform.localScale);
		Assert.Equal(1 / 25f, cube.rigidbody2D.mass);
	}
}
