/*
 * Moves the object's local x once, in Awake, by how much wider the screen is than a 4:3 reference
 * aspect (3:2 when the flag is set). Only 80 percent of any extra width is applied, and y and z
 * keep their authored values.
 */
using UnityEngine;

public class Mover : MonoBehaviour {
	public bool initAspect3on2 = false;
	
	Vector3 initLocalPosition;
	Camera mainCamera;
	
	public Camera MainCamera {
		get {
			if (mainCamera == null) {
				mainCamera = CameraMove.ins.camera;
			}
			return mainCamera;
		}
	}
	
	void Awake() {
		initLocalPosition = transform.localPosition;
		
		MoveAccordingResolution();
	}
	
	void MoveAccordingResolution() {
		float aspect = 4f / 3f;
		if (initAspect3on2) {
			aspect = 3f / 2f;
		}
		
		float w = (float)Screen.width  / (float)Screen.height / aspect;
		// For example, a 16:9 screen against 4:3 gives w = 1.333, which damps to 1.267. A screen
		// narrower than the reference keeps its full ratio below 1.
		if (w >= 1f) {
			float delta = w - 1f;
			delta *= 0.8f;
			w = 1f + delta;
		}
		transform.localPosition = new Vector3(w * initLocalPosition.x, initLocalPosition.y, initLocalPosition.z);
	}
}
