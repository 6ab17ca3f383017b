/*
 * Button handler that goes back to the previous panel and plays a click, doing nothing while
 * buttons are blocked.
 */
using UnityEngine;

public class BackCommand : MonoBehaviour
{
	public void Back()
    {
		if(GameManager.IsButtonsBlocked()) return;

		PanelManager.ShowPreviousPanel ();

		SFX.ins.PlaySound(Sounds.Button);
	}
}
