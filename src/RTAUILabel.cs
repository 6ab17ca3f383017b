using UnityEngine;

/// <summary>
/// A text widget of the rate dialog.
/// </summary>
public class RTAUILabel : MonoBehaviour {

	public string text = string.Empty;
}
