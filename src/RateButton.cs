using UnityEngine;

/// <summary>
/// A pressable part of the rate dialog: its object, its sprite, and the world rect the sprite covers.
/// </summary>
public class RateButton {

	public GameObject btnObject;

	public RTAUISprite sprite;

	public RateButton (GameObject btnObject) {
		this.btnObject = btnObject;
		sprite = btnObject.GetComponent<RTAUISprite>();
	}

	/// <summary>
	/// The sprite's width by height, scaled as the object is now and centred where it is now.
	/// </summary>
	public Rect btnRect {
		get {
			Vector3 center = btnObject.transform.position;
			Vector3 scale = btnObject.transform.lossyScale;
			float width = sprite.width * scale.x;
			float height = sprite.height * scale.y;
			return new Rect(center.x - width / 2f, center.y - height / 2f, width, height);
		}
	}
}
