/*
 * At start, sets this Button's pressed tint to 70% gray, fully opaque.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonsView : MonoBehaviour {
	
	
	private Button but;
	
	void Start () {
		but = gameObject.GetComponent<Button>();
		ColorBlock cb = but.colors;
		cb.pressedColor = new Color(0.7f,0.7f,0.7f,1);
		but.colors = cb;
	}	
}
