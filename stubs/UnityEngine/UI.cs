// Stand-in for Unity's engine (UnityEngine.UI): the UI components the game's scripts read and set.
// Nothing is drawn; Image keeps the alpha its canvas renderer would draw with.
namespace UnityEngine.UI
{
	public class CanvasRenderer
	{
		internal float alpha = 1;

		public float GetAlpha()
		{
			return alpha;
		}
	}

	public class Image : MonoBehaviour
	{
		public Color color = Color.white;
		[System.NonSerialized] public CanvasRenderer canvasRenderer = new CanvasRenderer();

		float fadeFrom;
		float fadeTo;
		float fadeStart;
		float fadeDuration;
		bool fading;

		/// <summary>
		/// Fades the drawn alpha (not color.a) from where it is to alpha over duration seconds.
		/// </summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			fadeFrom = canvasRenderer.alpha;
			fadeTo = alpha;
			fadeStart = Time.time;
			fadeDuration = duration;
			fading = true;
			Update();
		}

		void Update()
		{
			if (!fading)
			{
				return;
			}
			float t = fadeDuration > 0 ? Mathf.Clamp01((Time.time - fadeStart) / fadeDuration) : 1;
			canvasRenderer.alpha = fadeFrom + (fadeTo - fadeFrom) * t;
			fading = t < 1;
		}
	}

	public class Text : MonoBehaviour
	{
		public string text = string.Empty;
		public Color color = Color.white;
	}

	public struct ColorBlock
	{
		public Color pressedColor;
	}

	public class Button : MonoBehaviour
	{
		public ColorBlock colors;
	}

	public class Slider : MonoBehaviour
	{
		public float value;
	}
}
