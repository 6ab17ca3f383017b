/*
 * Starts the plugin manager once, then draws a button centred over half the screen. Each press
 * requests a video with the argument "VIDEO".
 */
using UnityEngine;

public class PMSSTest : MonoBehaviour {
	Texture2D tex = null;
	string tag = string.Empty;
	// Use this for initialization
	void Start () {
		PluginManager.StartPluginManager();
	}
	
	void OnGUI () {

		if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.25f, Screen.width * 0.5f, Screen.height * 0.5f), "Show AdColony")) {
			PluginManager .ShowVideoForCoin("VIDEO");
		}
	}
}
