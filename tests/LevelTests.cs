/*
 * Xunit tests for the rope length settings, the scrolling background looper, the aspect mover, the
 * easy-mode mover and two obstacle animations. Each builds objects with Scene.Object or Scene.Add
 * and wires the public fields a scene file would hold. It runs one Dt frame so the components set
 * themselves up, then calls their public methods and checks positions or UI text. Track samples a
 * value every frame to find the ends of a sweep and when each was reached.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
	Slider slider;
	Text deltaText;
	Text buttonText;

	/// <summary>
	/// Wires the slider and both texts as children and runs one frame, so the component has read
	/// its saved state before the caller checks it. The fields keep the parts for the asserts.
	/// </summary>
	LineLenght NewLineLenght()
	{
		LineLenght line = Scene.Add<LineLenght>("Settings");
		line.slider = slider = Scene.Add<Slider>("Slider", line.transform);
		line.text_lineLenght = deltaText = Scene.Add<Text>("Delta", line.transform);
		line.button_ropeReduceText = buttonText = Scene.Add<Text>("RopeReduce", line.transform);
		Scene.Frames(Scene.Dt);
		return line;
	}

	[Fact]
	public void RopeSettingsPassTheDeltaAndKeepTheRopeReduceChoice()
	{
		Scene.New();
		LineLenght line = NewLineLenght();
		Assert.Equal(-0.09f, slider.value);
		Assert.Equal("Delta Lenght: -0.09", deltaText.text);
		Assert.Equal("ROPE REDUCE TURN OFF", buttonText.text);
		Assert.True(TightRopeWalker.isRopeReduce);

		float heard = 0;
		GameManager.EventLineLenghtChange += delta => heard = delta;
		// The slider handler raises the static event with the value, stores it in deltaRopeReduce
		// and rewrites the text.
		line.OnLineLenghtChangeing(-0.2f);
		Assert.Equal(-0.2f, heard);
		Assert.Equal(-0.2f, LineLenght.deltaRopeReduce);
		Assert.Equal("Delta Lenght: -0.2", deltaText.text);

		line.OnClickRopeReduce();
		Assert.Equal(1, PlayerPrefs.GetInt("RopeReduceButton", 0));
		Assert.Equal("ROPE REDUCE TURN ON", buttonText.text);
		Assert.False(slider.gameObject.activeInHierarchy);
		Assert.False(TightRopeWalker.isRopeReduce);

		// Host.NewScene without Scene.New keeps the PlayerPrefs written above, so the rebuilt
		// component reads back the stored choice.
		Host.NewScene();
		line = NewLineLenght();
		Assert.Equal("ROPE REDUCE TURN ON", buttonText.text);
		line.OnClickRopeReduce();
		Assert.Equal(0, PlayerPrefs.GetInt("RopeReduceButton", 1));
		Assert.True(slider.gameObject.activeInHierarchy);
	}

	/// <summary>
	/// Each strip is a child of the looper, 4 units wide, at the given local x. The player's
	/// velocity is (5, 0).
	/// </summary>
	static Looper NewLooper(float speed, params float[] stripsX)
	{
		Scene.New();
		Looper looper = Scene.Add<Looper>("Background");
		looper.speed = speed;
		looper.camera = Scene.Add<Camera>("Camera");
		looper.target = Scene.Add<Rigidbody2D>("Player");
		looper.target.velocity = new Vector2(5, 0);
		foreach (float x in stripsX)
		{
			GameObject strip = Scene.Object("Strip", looper.transform, x);
			strip.transform.localScale = new Vector3(4, 1, 1);
			strip.AddComponent<Renderer>();
		}
		return looper;
	}

	static float X(Looper looper, int strip)
	{
		return looper.listImages[strip].position.x;
	}

	[Fact]
	public void LooperScrollsAndWrapsOneStripEveryThirtiethFrame()
	{
		// The view is 16:9 with orthographicSize 5: its edges are at x -8.89 and 8.89.
		Looper looper = NewLooper(-1, -11, -12, 0);
		float right = 5 * 16 / 9f;
		// The looper moves 0.5 units a frame here. On the first frame only strip 0, at -11.5 and
		// fully left of -8.89, wraps: it goes to the right edge plus its half width of 2, less the
		// 0.5 step. Strip 1, at -12.5, is just as far out but waits.
		Scene.Frames(Scene.Dt);
		Assert.Equal(right + 2 - 0.5f, X(looper, 0), 4);
		Assert.Equal(-12.5f, X(looper, 1), 4);
		Assert.Equal(-0.5f, looper.transform.position.x, 4);

		// For 29 more frames strip 1 only scrolls, 0.5 a frame, and the 31st frame wraps it.
		Scene.Frames(29 * Scene.Dt);
		Assert.Equal(-12.5f - 29 * 0.5f, X(looper, 1), 3);
		Scene.Frames(Scene.Dt);
		Assert.Equal(right + 2 - 0.5f, X(looper, 1), 3);

		// From about -15.5 after 31 frames, IdleMove's three frames move the looper 1 unit, and a
		// paused game moves it not at all.
		looper.IdleMove();
		Scene.Frames(3 * Scene.Dt);
		Assert.Equal(-16.5f, looper.transform.position.x, 3);
		GameManager.isGamePaused = true;
		Scene.Frames(1);
		Assert.Equal(-16.5f, looper.transform.position.x, 3);
	}

	[Fact]
	public void LooperWithPositiveSpeedWrapsToTheLeft()
	{
		// Strip 1, at 11.5, lies right of 8.89, so a positive speed wraps it to the left edge
		// minus its half width of 2, plus the 0.5 step.
		Looper looper = NewLooper(1, 0, 11);
		Scene.Frames(Scene.Dt);
		Assert.Equal(-5 * 16 / 9f - 2 + 0.5f, X(looper, 1), 4);
	}

	static float MovedX(int width, int height, bool aspect3on2)
	{
		Scene.New();
		Screen.width = width;
		Screen.height = height;
		Mover mover = Scene.Object("Wall", null, 3, 1).AddComponent<Mover>();
		mover.initAspect3on2 = aspect3on2;
		Scene.Frames(Scene.Dt);
		return mover.transform.localPosition.x;
	}

	[Fact]
	public void MoverWidensXForTheScreenAspect()
	{
		// Only the 16:9 screen moves x, from 3 to 3.8. A 4:3 screen, or a 3:2 screen with
		// initAspect3on2, leaves it at 3.
		Assert.Equal(3.8f, MovedX(1600, 900, false), 4);
		Assert.Equal(3, MovedX(1024, 768, false), 4);
		Assert.Equal(3, MovedX(960, 640, true), 4);
	}

	/// <summary>
	/// Records the position given to SetProperInitPosition. The method is private, so only a call
	/// by name, such as a Unity message, reaches it.
	/// </summary>
	class Receiver : MonoBehaviour
	{
		public Vector3 position;

		void SetProperInitPosition(Vector3 position)
		{
			this.position = position;
		}
	}

	[Fact]
	public void EasyModeMoverTranslatesInEasyModeAndLowScores()
	{
		Scene.New();
		GameObject go = Scene.Object("Obstacle", null, 1, 2);
		EasyModeMover mover = go.AddComponent<EasyModeMover>();
		mover.translate = new Vector3(0, 3, 0);
		Receiver receiver = go.AddComponent<Receiver>();
		Scene.Frames(Scene.Dt);
		PluginManagerBinding.spider_start_normal_level = 5;
		GameManager.LastScore = 5;
		// With score 5 at the threshold of 5, two calls still give (1, 5), so the translate is
		// applied from the start position, not added up. At score 6 the receiver is sent the start
		// position (1, 2), and easy mode alone brings the translate back.
		mover.EasyMode();
		mover.EasyMode();
		Assert.Equal(new Vector3(1, 5, 0), go.transform.localPosition);
		Assert.Equal(new Vector3(1, 5, 0), receiver.position);
		GameManager.LastScore = 6;
		mover.EasyMode();
		Assert.Equal(new Vector3(1, 2, 0), receiver.position);
		GameManager.gameMode = GameMode.EasyMode;
		mover.EasyMode();
		Assert.Equal(new Vector3(1, 5, 0), go.transform.localPosition);
	}

	static GameObject NewObstacle(out Frame frame)
	{
		Scene.New();
		frame = Scene.Add<Frame>("Frame");
		// The frame's 5 by 3 bounds under a scale of (-2, -2) give a size of (10, 6, 1), so the
		// sign of the scale is dropped.
		frame.bounds = new Bounds(Vector3.zero, new Vector3(5, 3, 1));
		frame.transform.localScale = new Vector3(-2, -2, 1);
		GameObject obstacle = Scene.Object("Obstacle", null, 0, 1);
		obstacle.AddComponent<Renderer>();
		obstacle.transform.localScale = new Vector3(2, 1, 1);
		return obstacle;
	}

	/// <summary>
	/// Runs frames for the given seconds and gives the least and greatest value seen, and when each was
	/// first reached.
	/// </summary>
	static float[] Track(Func<float> value, float seconds)
	{
		// The slots are least, greatest, time of least and time of greatest, where t is the time
		// before the frame just run. The extreme starting values let the first sample set both
		// ends.
		float[] seen = { float.MaxValue, float.MinValue, 0, 0 };
		for (float t = 0; t < seconds; t += Scene.Dt)
		{
			Scene.Frames(Scene.Dt);
			if (value() < seen[0])
			{
				seen[0] = value();
				seen[2] = t;
			}
			if (value() > seen[1])
			{
				seen[1] = value();
				seen[3] = t;
			}
		}
		return seen;
	}

	[Fact]
	public void LeftRightObstacleSweepsTheFrameInAnimTime()
	{
		Frame frame;
		GameObject obstacle = NewObstacle(out frame);
		ObstacleAnimLeftRight anim = obstacle.AddComponent<ObstacleAnimLeftRight>();
		anim.frame = frame;
		Scene.Frames(Scene.Dt);
		Assert.Equal(new Vector3(10, 6, 1), frame.GetSize());

		anim.StartObstacle();
		float[] seen = Track(() => obstacle.transform.localPosition.x, 1.7f);
		// This is half the frame width less half the obstacle width: 10 / 2 - 2 / 2 = 4.
		Assert.Equal(-4, seen[0], 4);
		Assert.Equal(4, seen[1], 4);
		Assert.InRange(seen[3] - seen[2], 1, 1.2f);

		anim.StopAnim();
		float x = obstacle.transform.localPosition.x;
		Scene.Frames(0.5f);
		Assert.Equal(x, obstacle.transform.localPosition.x);
		anim.StartObstacle();
		Assert.Equal(new Vector3(0, 1, 0), obstacle.transform.localPosition);

		GameManager.gameMode = GameMode.EasyMode;
		anim.StartObstacle();
		Scene.Frames(1);
		Assert.Equal(new Vector3(0, 1, 0), obstacle.transform.localPosition);
	}

	[Fact]
	public void UpDownObstacleSweepsOnYAndWaitsForTheThreshold()
	{
		Frame frame;
		GameObject obstacle = NewObstacle(out frame);
		ObstacleAnimUpDown anim = obstacle.AddComponent<ObstacleAnimUpDown>();
		anim.frame = frame;
		Scene.Frames(Scene.Dt);
		// With LastScore at its reset value the obstacle stays at (0, 1, 0), and a LastScore of 1
		// lets it sweep.
		PluginManagerBinding.spider_start_normal_level = 1;
		anim.StartObstacle();
		Scene.Frames(1);
		Assert.Equal(new Vector3(0, 1, 0), obstacle.transform.localPosition);

		GameManager.LastScore = 1;
		anim.StartObstacle();
		float[] seen = Track(() => obstacle.transform.localPosition.y, 2);
		// This is half the frame height less half the obstacle height: 6 / 2 - 1 / 2 = 2.5.
		Assert.Equal(-2.5f, seen[0], 4);
		Assert.Equal(2.5f, seen[1], 4);
		Assert.InRange(seen[3] - seen[2], 1, 1.2f);

		anim.StopAnim();
		float y = obstacle.transform.localPosition.y;
		Scene.Frames(0.5f);
		Assert.Equal(y, obstacle.transform.localPosition.y);
		anim.StartObstacle();
		Scene.Frames(0.4f);
		// A restart 0.4 s into a sweep puts the obstacle back at (0, 1, 0), and the new sweep
		// reaches its low end 0.7 to 0.85 s later.
		anim.StartObstacle();
		Assert.Equal(new Vector3(0, 1, 0), obstacle.transform.localPosition);
		seen = Track(() => obstacle.transform.localPosition.y, 1);
		Assert.Equal(-2.5f, seen[0], 4);
		Assert.InRange(seen[2], 0.7f, 0.85f);
	}
}
