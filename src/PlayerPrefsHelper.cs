/*
 * Writes PlayerPrefs to disk when the app quits or is paused, but not on resume.
 */
using UnityEngine;

public class PlayerPrefsHelper : MonoBehaviour
{
	void OnApplicationQuit()
	{
		PlayerPrefs.Save();
	}

	void OnApplicationPause(bool pause)
	{
		if (pause == true)
		{
			Debug.Log("SAVE PLAYER PREFS ON PAUSE");
			PlayerPrefs.Save();
		}
	}

}
