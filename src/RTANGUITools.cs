using UnityEngine;

public static class RTANGUITools {

	/// <summary>
	/// The world points at the middle of the camera view's left, top, right and bottom edges, in that
	/// order.
	/// </summary>
	public static Vector3[] GetSides (Camera camera) {
		float w = Screen.width;
		float h = Screen.height;
		return new Vector3[] {
			camera.ScreenToWorldPoint(new Vector3(0, h / 2f, 0)),
			camera.ScreenToWorldPoint(new Vector3(w / 2f, h, 0)),
			camera.ScreenToWorldPoint(new Vector3(w, h / 2f, 0)),
			camera.ScreenToWorldPoint(new Vector3(w / 2f, 0, 0))
		};
	}
}
