using UnityEngine;

/// <summary>
/// The scene's main camera mover; others reach its Camera through ins.camera.
/// </summary>
public class CameraMove : MonoBehaviour {

	public static CameraMove ins;

	void Awake () {
		ins = this;
	}
}
