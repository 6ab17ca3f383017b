using UnityEngine;
using UnityEngine.UI;

public class ButtonsView : MonoBehaviour {
	
	
	private Button but;
	
	void Start () {
		but = gameObject.GetComponent<Button>();
		// Only the pressed colour changes; the other button states keep their inspector values.
		var col = new Color(0.7f,0.7f,0.7f,1);
		ColorBlock cb = but.colors;
		cb.pressedColor = col;
		but.colors = cb;
	}	
}
