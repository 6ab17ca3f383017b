/*
 * Activates the window assigned in the public field through the menu manager's singleton.
 */
using UnityEngine;

public class ActivateWindow : MonoBehaviour {

	public MenuNavWindow window;

	public void Activate()
	{
		MenuNavManager.Instance.ActivateWindow (window);
	}

}
