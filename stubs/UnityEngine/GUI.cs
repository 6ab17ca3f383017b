// Stand-in for Unity's engine (UnityEngine): immediate-mode GUI. Nothing is drawn; each call is
// recorded in Host.drawn for the frame, and GUI.Button is true when the mouse is released inside it.
namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperLeft,
		UpperCenter,
		UpperRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		LowerLeft,
		LowerCenter,
		LowerRight
	}

	public class GUIStyleState
	{
		public Color textColor = Color.white;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public TextAnchor alignment;
		public int fontSize;

		public GUIStyle()
		{
		}

		public GUIStyle(GUIStyle other)
		{
			normal.textColor = other.normal.textColor;
			alignment = other.alignment;
			fontSize = other.fontSize;
		}
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();

		public GUIStyle GetStyle(string styleName)
		{
			return styleName.ToLower() == "label" ? label : null;
		}
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		static readonly GUISkin defaultSkin = new GUISkin();
		static GUISkin currentSkin;
		static Vector2 windowOffset;

		public static Color color = Color.white;

		/// <summary>
		/// Setting null restores the default skin.
		/// </summary>
		public static GUISkin skin
		{
			get { return currentSkin ?? defaultSkin; }
			set { currentSkin = value; }
		}

		public static bool Button(Rect position, string text)
		{
			Rect rect = Record("Button", position, text);
			Vector3 mouse = Input.mousePosition;
			return Input.GetMouseButtonUp(0) && rect.Contains(new Vector2(mouse.x, Screen.height - mouse.y));
		}

		public static void Label(Rect position, string text)
		{
			Record("Label", position, text);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Record("Label", position, text);
		}

		public static void Box(Rect position, string text)
		{
			Record("Box", position, text);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Record("Texture", position, image == null ? null : image.name);
		}

		/// <summary>
		/// Draws the window's contents through func, in coordinates relative to the window.
		/// </summary>
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Record("Window", clientRect, text);
			windowOffset = new Vector2(clientRect.x, clientRect.y);
			func(id);
			windowOffset = Vector2.zero;
			return clientRect;
		}

		public static void DragWindow(Rect position)
		{
		}

		internal static Rect Record(string kind, Rect position, string text)
		{
			Rect rect = new Rect(position.x + windowOffset.x, position.y + windowOffset.y, position.width, position.height);
			Host.drawn.Add(new Host.Drawn { kind = kind, rect = rect, text = text, color = color });
			return rect;
		}
	}

	/// <summary>
	/// Labels stack downwards in the area, 20 pixels a line.
	/// </summary>
	public static class GUILayout
	{
		static Rect area;
		static int line;

		public static void BeginArea(Rect screenRect)
		{
			area = screenRect;
			line = 0;
		}

		public static void Label(string text)
		{
			GUI.Record("Label", new Rect(area.x, area.y + 20 * line++, area.width, 20), text);
		}

		public static void EndArea()
		{
		}
	}
}
