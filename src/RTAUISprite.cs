using UnityEngine;

/// <summary>
/// A sprite widget of the rate dialog: the atlas sprite it shows and its size in pixels, centred on
/// its object.
/// </summary>
public class RTAUISprite : MonoBehaviour {

	public string spriteName = string.Empty;

	public int width;

	public int height;
}
