using UnityEngine;

/// <summary>
/// The rate dialog's text box; what is typed shows in its label.
/// </summary>
public class RTAUIInput : MonoBehaviour {

	public RTAUILabel label;

	public string value {
		get { return label.text; }
		set { label.text = value; }
	}
}
