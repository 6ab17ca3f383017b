// Stand-in for Unity's engine (UnityEngine): time, screen, input set by the host, PlayerPrefs kept in
// a file, Resources and quality levels read from the build folder, Debug.Log, and the small types that
// scripts yield or mark themselves with.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float realtimeSinceStartup;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		JoystickButton0 = 330,
		JoystickButton1,
		JoystickButton2,
		JoystickButton3,
		JoystickButton4,
		JoystickButton5,
		JoystickButton6,
		JoystickButton7,
		JoystickButton8,
		JoystickButton9,
		JoystickButton10
	}

	/// <summary>
	/// The host sets keys, mouse, axes and joystick names (SetKey, SetMouse, SetAxis,
	/// SetJoystickNames); the Down and Up forms hold on the frame the state changed.
	/// </summary>
	public static class Input
	{
		static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static HashSet<KeyCode> previousKeys = new HashSet<KeyCode>();
		static bool mouse;
		static bool previousMouse;
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static string[] joystickNames = new string[0];

		public static Vector3 mousePosition;

		public static void SetKey(KeyCode key, bool down)
		{
			if (down)
			{
				keys.Add(key);
			}
			else
			{
				keys.Remove(key);
			}
		}

		public static void SetMouse(Vector3 position, bool down)
		{
			mousePosition = position;
			mouse = down;
		}

		public static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}

		public static void SetJoystickNames(params string[] names)
		{
			joystickNames = names;
		}

		public static bool GetKey(KeyCode key)
		{
			return keys.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keys.Contains(key) && !previousKeys.Contains(key);
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && mouse;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouse && !previousMouse;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && !mouse && previousMouse;
		}

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}

		public static string[] GetJoystickNames()
		{
			return (string[])joystickNames.Clone();
		}

		internal static void EndFrame()
		{
			previousKeys = new HashSet<KeyCode>(keys);
			previousMouse = mouse;
		}

		internal static void Reset()
		{
			keys.Clear();
			previousKeys.Clear();
			mouse = false;
			previousMouse = false;
			mousePosition = Vector3.zero;
			axes.Clear();
			joystickNames = new string[0];
		}
	}

	/// <summary>
	/// Values live in memory; Save writes them as key=value lines to the file that the next run reads.
	/// </summary>
	public static class PlayerPrefs
	{
		static string path;
		static Dictionary<string, int> values;

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return Values().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values()[key] = value;
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in Values())
			{
				lines.Add(pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines(path, lines);
		}

		internal static void Load(string file)
		{
			path = file;
			values = new Dictionary<string, int>();
			if (!File.Exists(file))
			{
				return;
			}
			foreach (string line in File.ReadAllLines(file))
			{
				int split = line.LastIndexOf('=');
				values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
			}
		}

		static Dictionary<string, int> Values()
		{
			if (values == null)
			{
				Load(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
			}
			return values;
		}
	}

	/// <summary>
	/// Loads from the build's Resources folder: a .png as a Texture2D of its size, a .guiskin as a
	/// GUISkin; null when absent.
	/// </summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			Object loaded = null;
			if (File.Exists(file + ".png"))
			{
				byte[] png = File.ReadAllBytes(file + ".png");
				loaded = new Texture2D(BigEndian(png, 16), BigEndian(png, 20));
			}
			else if (File.Exists(file + ".guiskin"))
			{
				loaded = new GUISkin();
			}
			if (loaded != null)
			{
				loaded.name = Path.GetFileName(path);
			}
			return loaded;
		}

		static int BigEndian(byte[] bytes, int offset)
		{
			return bytes[offset] << 24 | bytes[offset + 1] << 16 | bytes[offset + 2] << 8 | bytes[offset + 3];
		}
	}

	/// <summary>
	/// The levels are the lines of the project's ProjectSettings/QualitySettings.txt; the first is the
	/// one in use at start.
	/// </summary>
	public static class QualitySettings
	{
		static int level;

		public static string[] names
		{
			get { return File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "QualitySettings.txt")); }
		}

		public static int GetQualityLevel()
		{
			return level;
		}

		public static void SetQualityLevel(int index)
		{
			level = index;
		}
	}

	/// <summary>
	/// Messages are kept in Host.log for the host to read.
	/// </summary>
	public static class Debug
	{
		public static void Log(object message)
		{
			Host.log.Add(message == null ? "Null" : message.ToString());
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame : YieldInstruction
	{
	}

	public class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly System.Collections.IEnumerator routine;
		internal readonly string name;
		internal bool done;
		internal object wait;
		internal int resumeFrame;
		internal float resumeTime;
		internal Coroutine waiter;

		internal Coroutine(MonoBehaviour owner, System.Collections.IEnumerator routine, string name)
		{
			this.owner = owner;
			this.routine = routine;
			this.name = name;
		}
	}

	public enum WrapMode
	{
		Once = 1,
		Loop = 2,
		PingPong = 4,
		Default = 0,
		ClampForever = 8
	}

	public struct Keyframe
	{
		public float time;
		public float value;

		public Keyframe(float time, float value)
		{
			this.time = time;
			this.value = value;
		}
	}

	/// <summary>
	/// Straight lines between keys; past the last key postWrapMode loops, ping-pongs or holds.
	/// </summary>
	public class AnimationCurve
	{
		public Keyframe[] keys;
		public WrapMode postWrapMode;

		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = keys;
		}

		public float Evaluate(float time)
		{
			float start = keys[0].time;
			float length = keys[keys.Length - 1].time - start;
			if (time > start + length && length > 0)
			{
				float cycles = (time - start) / length;
				float along = (cycles - (float)Math.Floor(cycles)) * length;
				if (postWrapMode == WrapMode.PingPong && ((int)Math.Floor(cycles)) % 2 == 1)
				{
					along = length - along;
				}
				if (postWrapMode == WrapMode.Loop || postWrapMode == WrapMode.PingPong)
				{
					time = start + along;
				}
			}
			for (int i = 1; i < keys.Length; i++)
			{
				if (time <= keys[i].time)
				{
					float t = Mathf.Clamp01((time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time));
					return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * t;
				}
			}
			return keys[keys.Length - 1].value;
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	public class HideInInspector : Attribute
	{
	}

	/// <summary>
	/// Nothing is drawn: gizmo calls do nothing.
	/// </summary>
	public static class Gizmos
	{
		public static Color color;

		public static void DrawCube(Vector3 center, Vector3 size)
		{
		}

		public static void DrawLine(Vector3 from, Vector3 to)
		{
		}
	}
}
