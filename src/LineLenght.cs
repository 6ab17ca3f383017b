/*
 * Shows and edits the rope-reduction delta through a slider and label, and toggles rope reduction
 * with a button whose state persists in PlayerPrefs under "RopeReduceButton". A stored 0 (the
 * default) turns reduction on in TightRopeWalker and shows the slider; 1 turns it off and hides
 * the slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class LineLenght : MonoBehaviour {

	public Text text_lineLenght;
	public static float deltaRopeReduce = -0.09f;
	public Slider slider;
	public Text button_ropeReduceText;
	public static bool isRopeReduce = false;

	// Use this for initialization
	void Start () {
		slider.value = deltaRopeReduce;
		SetText (deltaRopeReduce);
		ButtonRopeReduce ();
	}

	public void OnLineLenghtChangeing (float delta) {
		GameManager.OnLineLenghtChange (delta);
		// Kept in a static field so that Start restores the slider to the last value when the
		// scene loads again.
		deltaRopeReduce = delta;
		SetText (delta);
	}

	void SetText (float delta) {
		text_lineLenght.text = "Delta Lenght: " +delta.ToString ();
	}

	public void OnClickRopeReduce (){
		if (PlayerPrefs.GetInt ("RopeReduceButton", 0) == 0){
			PlayerPrefs.SetInt ("RopeReduceButton", 1);
		}else{
			PlayerPrefs.SetInt ("RopeReduceButton", 0);
		}
		ButtonRopeReduce ();
	}

	void ButtonRopeReduce (){
		if (PlayerPrefs.GetInt ("RopeReduceButton", 0) == 0){
			button_ropeReduceText.text = "ROPE REDUCE TURN OFF";
			slider.gameObject.SetActive (true);
			TightRopeWalker.isRopeReduce = true;
		}else{
			button_ropeReduceText.text = "ROPE REDUCE TURN ON";
			slider.gameObject.SetActive (false);
			TightRopeWalker.isRopeReduce = false;
		}
	}



}
