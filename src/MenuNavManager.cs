/*
 * Awake publishes this instance as Instance; activeWindow is the last window ActivateWindow
 * received.
 */
using UnityEngine;

public class MenuNavManager : MonoBehaviour {

	public static MenuNavManager Instance;

	public MenuNavWindow activeWindow;

	void Awake () {
		Instance = this;
	}

	public void ActivateWindow (MenuNavWindow window) {
		activeWindow = window;
	}
}
