using UnityEngine;

public class SFX : MonoBehaviour {

	public static SFX ins;

	/// <summary>
	/// One clip for each value of Sounds, in its order.
	/// </summary>
	public AudioClip[] clips;

	private AudioSource audioSource;

	void Awake () {
		ins = this;
		audioSource = GetComponent<AudioSource>();
	}

	public void PlaySound (Sounds sound) {
		audioSource.PlayOneShot(clips[(int)sound]);
	}
}
