/*
 * Xunit tests that drive the FPS counter, the gamepad reader and the cube controller through
 * simulated frames. Each test calls Scene.New and adds components by hand. It then feeds fake
 * joystick names, keys and axes, advances time, and reads drawn labels, the static padInputData or
 * transforms. Pad state is static, so each assertion sees whatever the last frame wrote.
 */
using System;
using UnityEngine;
using Xunit;

public class InputTests
{
	/// <summary>
	/// Runs a fresh scene at a fixed step of 1/fps seconds and returns the first label drawn that
	/// ends in " FPS". At 16 fps the step equals Scene.Dt.
	/// </summary>
	static Host.Drawn FpsLabel(float fps, float seconds)
	{
		Scene.New();
		Scene.Add<HUDFPS>("FPS");
		Host.Run(seconds, 1 / fps);
		return Host.drawn.Find(d => d.text.EndsWith(" FPS"));
	}

	static string Quality()
	{
		return QualitySettings.names[QualitySettings.GetQualityLevel()];
	}

	[Fact]
	public void FpsCounterShowsTheRateInColourAndHalvesQualityUnder23()
	{
		Host.Drawn label = FpsLabel(16, 3.5f);
		Assert.Equal("16.0 FPS", label.text);
		Assert.Equal(Color.yellow, label.color);
		Assert.Equal("Good", Quality());
		// Half a second more at the same 16 fps, 4 s in all, is what moves the quality from Good
		// to HalfRes.
		Host.Run(0.5f, Scene.Dt);
		Assert.Equal("HalfRes", Quality());

		label = FpsLabel(64, 4);
		Assert.Equal("64.0 FPS", label.text);
		Assert.Equal(Color.green, label.color);
		Assert.Equal("Good", Quality());
		Assert.Equal(Color.red, FpsLabel(8, 2).color);
	}

	static PadInputData Pad
	{
		get { return PadInput.padInputData; }
	}

	[Fact]
	public void PadConnectsReadsItsMappingAndDisconnects()
	{
		Scene.New();
		Scene.Add<PadInput>("Pad").debug = false;
		int connected = 0, disconnected = 0;
		PadInput.PadConnected += () => connected++;
		PadInput.PadDisconnected += () => disconnected++;
		Scene.Frames(Scene.Dt);
		Assert.False(Pad.padConnected);
		Assert.Empty(Host.drawn);

		// With an empty first name and a pad name second, the pad counts as connected once after
		// one second, and its label starts fully transparent.
		Input.SetJoystickNames("", "MOGA Pro");
		Scene.Frames(1);
		Assert.Equal(1, connected);
		Assert.Equal(0, Scene.Drawn("PAD CONNECTED").color.a);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Scene.Frames(Scene.Dt);
		Assert.Equal("MOGA", Pad.mapping.padName);
		Scene.Frames(2);
		Assert.Equal(1, Scene.Drawn("PAD CONNECTED").color.a);

		Input.SetKey(KeyCode.JoystickButton0, true);
		Input.SetKey(KeyCode.LeftArrow, true);
		Input.SetAxis("joystickAxis6", 1);
		// 0.04 on axis 1 reads back as 0 while 0.5 on axis 2 is kept as the stick's y. LeftArrow
		// with axis 6 at 1 gives a d-pad of (-1, 1).
		Input.SetAxis("joystickAxis1", 0.04f);
		Input.SetAxis("joystickAxis2", 0.5f);
		Scene.Frames(Scene.Dt);
		Assert.True(Pad.buttonA && Pad.buttonAPress);
		Assert.Equal(new Vector2(-1, 1), Pad.dPadAxis);
		Assert.Equal(new Vector2(0, 0.5f), Pad.leftStick);
		// buttonAPress holds only on the frame the button went down, while buttonA stays true as
		// long as it is held.
		Scene.Frames(Scene.Dt);
		Assert.True(Pad.buttonA);
		Assert.False(Pad.buttonAPress);
		Scene.Frames(2);
		Assert.Null(Scene.Drawn("PAD CONNECTED"));

		Input.SetJoystickNames();
		Scene.Frames(1);
		Assert.Equal(1, disconnected);
		Assert.NotNull(Scene.Drawn("PAD DISCONNECTED"));
		Assert.Equal(SleepTimeout.SystemSetting, Screen.sleepTimeout);
	}

	[Fact]
	public void UnknownPadGetsTheDefaultMappingAndDebugListsIt()
	{
		Scene.New();
		Scene.Add<PadInput>("Pad");
		Input.SetJoystickNames("Gamepad X");
		Scene.Frames(0.25f);
		Assert.Equal(string.Empty, Pad.mapping.padName);
		Assert.NotNull(Scene.Drawn("Detected Pads:"));
		Assert.NotNull(Scene.Drawn("Gamepad X"));
		Assert.NotNull(Scene.Drawn("Pad Connected: True"));
	}

	[Fact]
	public void StickTurnsTheCube500DegreesASecondAboutWorldAxes()
	{
		Scene.New();
		BasicExample.CubeController cube = Scene.Add<BasicExample.CubeController>("Cube");
		// 500 degrees in one second is 140 degrees past a full turn. The horizontal axis turns
		// forward (0, 0, 1) by -140 about world y, and the vertical one turns it by +140 about
		// world x.
		double sin = Math.Sin(140 * Math.PI / 180), cos = Math.Cos(140 * Math.PI / 180);
		Input.SetAxis("joystickAxis1", 1);
		Scene.Frames(1);
		Scene.Near(new Vector3((float)-sin, 0, (float)cos), cube.transform.rotation * new Vector3(0, 0, 1));

		cube.transform.localRotation = Quaternion.identity;
		Input.SetAxis("joystickAxis1", 0);
		Input.SetAxis("joystickAxis2", 1);
		Scene.Frames(1);
		Scene.Near(new Vector3(0, (float)-sin, (float)cos), cube.transform.rotation * new Vector3(0, 0, 1));
	}
}
