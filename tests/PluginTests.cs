/*
 * Xunit tests for the cross promo GUI, the video ad button, friends' highscores, prefs saving,
 * atlas choice and the phone bridge. Clicks go through the mouse in GUI coordinates. Store and
 * video requests land in PluginManager.requests, and drawn GUI text or texture names show what is
 * on screen.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class PluginTests
{
	/// <summary>
	/// Presses and releases the mouse at a GUI point (y from the top).
	/// </summary>
	static void Click(float x, float y)
	{
		// Unity's mouse y counts from the bottom and GUI y from the top. Press and release take a
		// frame each, and one more frame draws the screen after the release.
		Input.SetMouse(new Vector3(x, Screen.height - y, 0), true);
		Scene.Frames(Scene.Dt);
		Input.SetMouse(new Vector3(x, Screen.height - y, 0), false);
		Scene.Frames(Scene.Dt);
		Scene.Frames(Scene.Dt);
	}

	static void NewPromo(int width, int height)
	{
		Scene.New();
		Screen.width = width;
		Screen.height = height;
		CrossPromoDemo promo = Scene.Add<CrossPromoDemo>("CrossPromo");
		// Each public field gets a texture named after it, so Scene.Drawn can tell by name which
		// picture was drawn.
		foreach (FieldInfo field in typeof(CrossPromoDemo).GetFields())
		{
			field.SetValue(promo, new Texture { name = field.Name });
		}
		Scene.Frames(Scene.Dt);
	}

	/// <summary>
	/// On a new promo screen of that size, CROSS PROMO 1 draws that picture.
	/// </summary>
	static void PromoOneShows(int width, int height, string picture)
	{
		NewPromo(width, height);
		Click(width * 0.4f, height * 0.5f);
		Assert.NotNull(Scene.Drawn(picture));
	}

	[Fact]
	public void CrossPromoShowsThePictureForTheScreenAndOpensTheStore()
	{
		NewPromo(960, 640);
		Assert.NotNull(Scene.Drawn("CROSS PROMO 2"));
		Click(350, 320);
		Assert.NotNull(Scene.Drawn("cp1_phone4"));
		Assert.NotNull(Scene.Drawn("redCross"));
		Click(870, 60);
		Assert.NotNull(Scene.Drawn("CROSS PROMO 1"));
		Click(600, 320);
		Assert.NotNull(Scene.Drawn("cp2_phone4"));
		Click(100, 300);
		// Scene.New gives every static collection a new empty instance. So requests holds only
		// this scene's entries, and requests[0] after a later NewPromo is the newest request.
		Assert.Equal(new[] { "store:YOUR_APP_STORE_ID_2" }, PluginManager.requests);
		Assert.NotNull(Scene.Drawn("CROSS PROMO 1"));

		// 1024 by 768 and 2048 by 1536 both draw cp1, while 1136 by 640 draws cp1_phone5. Each
		// screen leads to its own store id.
		PromoOneShows(1024, 768, "cp1");
		Click(100, 300);
		Assert.Equal("store:YOUR_APP_STORE_ID_3", PluginManager.requests[0]);
		PromoOneShows(2048, 1536, "cp1");

		PromoOneShows(1136, 640, "cp1_phone5");
		Click(100, 300);
		Assert.Equal("store:YOUR_APP_STORE_ID_1", PluginManager.requests[0]);
	}

	[Fact]
	public void AdButtonAsksForTheVideo()
	{
		Scene.New();
		Scene.Add<PMSSTest>("PMSSTest");
		Scene.Frames(Scene.Dt);
		Assert.True(PluginManager.IsPluginManagerReady);
		Click(640, 360);
		Assert.Equal(new[] { "video:VIDEO" }, PluginManager.requests);
	}

	static Dictionary<string, object> Friend(int rank, string name, int score, Sprite pic)
	{
		Dictionary<string, object> friend = new Dictionary<string, object> { { "Rk", rank }, { "N", name }, { "ST", score } };
		if (pic != null)
		{
			friend["Pic"] = pic;
		}
		return friend;
	}

	[Fact]
	public void FriendsScoresAreGroupedOnEachGameStart()
	{
		Scene.New();
		FacebookFriendsCont friends = Scene.Add<FacebookFriendsCont>("Friends");
		Scene.Frames(Scene.Dt);
		GameManager.OnStartGame();
		Assert.Empty(friends.currentSortFriendsHighscore);

		Sprite pic = new Sprite();
		AMPWFHandler.FriendsHighscoresReceived(new[] { Friend(3, "Ann", 10, pic), Friend(1, "Bob", 30, null), Friend(2, "Cy", 10, null) }, null);
		GameManager.OnStartGame();
		// Within a score the order is by rank, Cy (2) before Ann (3), not by arrival. A score no
		// friend has gives null.
		List<FacebookFriendRecord> ten = friends.GetFacebookFriendsForScore(10);
		Assert.Equal(new[] { "Cy", "Ann" }, ten.ConvertAll(f => f.name));
		Assert.Same(pic, ten[1].avatar);
		Assert.Null(friends.GetFacebookFriendsForScore(20));

		// OnStartGame rebuilds the groups from the latest data, so score 10 is gone.
		AMPWFHandler.FriendsHighscoresReceived(new[] { Friend(1, "Bob", 30, null) }, null);
		GameManager.OnStartGame();
		Assert.Null(friends.GetFacebookFriendsForScore(10));
	}

	[Fact]
	public void PrefsAreSavedOnQuitAndOnPause()
	{
		Scene.New();
		string path = Path.GetTempFileName();
		// Deleting the temp file means it exists only once something has been saved.
		File.Delete(path);
		Host.LoadPlayerPrefs(path);
		Scene.Add<PlayerPrefsHelper>("Prefs");
		Scene.Frames(Scene.Dt);
		PlayerPrefs.SetInt("score", 1);
		// Pausing with false writes nothing, and pausing with true writes one line per pref.
		// Quitting saves the later value, which a reload reads back.
		Host.Pause(false);
		Assert.False(File.Exists(path));
		Host.Pause(true);
		Assert.Equal(new[] { "score=1" }, File.ReadAllLines(path));
		PlayerPrefs.SetInt("score", 2);
		Host.Quit();
		Host.LoadPlayerPrefs(path);
		Assert.Equal(2, PlayerPrefs.GetInt("score", 0));
		File.Delete(path);
	}

	static Texture Atlas(int width, Texture set)
	{
		Scene.New();
		Screen.width = width;
		AtlasManager atlas = Scene.Add<AtlasManager>("Atlas");
		atlas.material = new Material { mainTexture = set };
		Scene.Frames(Scene.Dt);
		return atlas.material.mainTexture;
	}

	[Fact]
	public void AtlasFollowsTheScreenWidthUnlessSet()
	{
		// A width under 1200 gives the texture named Atlas_LOW, 1200 gives a texture 2 wide, and a
		// texture set beforehand is kept.
		Assert.Equal("Atlas_LOW", Atlas(1199, null).name);
		Assert.Equal(2, ((Texture2D)Atlas(1200, null)).width);
		Texture set = new Texture();
		Assert.Same(set, Atlas(800, set));
	}

	[Fact]
	public void PhoneBridgeRoundTripsAndWarnsWhenNotConnected()
	{
		Scene.New();
		WP8Phone.Connect();
		byte[] data = WP8Connector.Serialize(new Vector3(1, 2, 3));
		Assert.Equal(new Vector3(1, 2, 3), WP8Connector.Deserialize<Vector3>(data));

		// Once disconnected, Serialize returns the same array as the last call and Deserialize
		// returns the last value, and the first log line holds the warning.
		WP8Phone.Disconnect();
		Assert.Same(data, WP8Connector.Serialize(new Vector3(4, 5, 6)));
		Assert.Equal(new Vector3(1, 2, 3), WP8Connector.Deserialize<Vector3>(new byte[0]));
		Assert.Equal("NOT CONNECTED TO WINDOWS PHONE!!!!!!!!!!!!!!!!!!!!!!!!!!!!", Host.log[0]);
	}
}
