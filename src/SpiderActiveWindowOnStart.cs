/*
 * Two seconds after Start, activates this GameObject's own MenuNavWindow through the menu manager.
 */
using UnityEngine;

public class SpiderActiveWindowOnStart : MonoBehaviour {


	void Start () {
		Invoke ("ActivateWindow", 2);
	}


	void ActivateWindow()
	{
		MenuNavManager.Instance.ActivateWindow (GetComponent (typeof(MenuNavWindow)) as MenuNavWindow);
	}
}
