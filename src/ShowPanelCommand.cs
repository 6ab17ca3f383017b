/*
 * Button handler that opens the panel named in openPanel through PanelManager, optionally hiding
 * the current one, and plays a click; it does nothing while buttons are blocked.
 */
using UnityEngine;

public class ShowPanelCommand : MonoBehaviour
{
	public string openPanel = string.Empty;
	public bool hideCurrentPanel = true;

	public void OpenPanel()
    {
		if(GameManager.IsButtonsBlocked()) return;
		
		PanelManager.ShowPanel(openPanel, hideCurrentPanel);
		
		SFX.ins.PlaySound(Sounds.Button);
	}
}
