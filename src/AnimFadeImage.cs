/*
 * Fades a UI Image in and out when Panel broadcasts ShowPanel or HidePanel, fading back to the
 * alpha it had at Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimFadeImage : MonoBehaviour
{
	private Image image;
	private float alpha;
	public float initDuration;

	private void Awake()
	{
		image = gameObject.GetComponent<Image> ();
		// Read once, so the design-time alpha is the fade-in target; later changes to the color
		// are not picked up.
		alpha = image.color.a;
	}

	private void ShowPanel()
	{
		float duration = 0.3f;

        if (PanelManager.IsFirstOpenPanel())
        {
			// The first panel appears instantly instead of fading in.
			duration = 0;
		}

		// Passing true ignores time scale, so the fade still runs while the game is paused.
		image.CrossFadeAlpha (alpha, duration, true);
	}

	private void HidePanel()
	{
		image.CrossFadeAlpha (0, 0.3f, true);
	}
}
