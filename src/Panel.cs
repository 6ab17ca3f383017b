/*
 * Each panel registers with PanelManager on Awake. Show activates it and broadcasts ShowPanel to
 * it and its children; Hide broadcasts HidePanel so children can animate out, then deactivates it
 * two seconds later.
 */
using UnityEngine;
using System.Collections;


public class Panel : MonoBehaviour
{

	private enum PanelState
    {
		showed,
		hidden
	}

	private AnimElements animElements;

	private  PanelState state = PanelState.hidden;

	private void Awake()
    {
		animElements = gameObject.GetComponent<AnimElements> ();

		PanelManager.RegisterPanel (this);
	}

	public void Show()
    {
		gameObject.SetActive(true);

		// Cancels a pending deactivation, so a Show right after Hide keeps the panel visible.
		StopCoroutine ("HideCoro");
		
		state = PanelState.showed;
		
		gameObject.SetActive(true);
		
		gameObject.BroadcastMessage("ShowPanel", SendMessageOptions.DontRequireReceiver);
	}

	public void Hide()
    {
		// Unity cannot start a coroutine on an inactive object, so hiding an already inactive
		// panel returns early.
		if(! gameObject.activeInHierarchy){
			return;
		}
		StopCoroutine ("HideCoro");

		state = PanelState.hidden;

		gameObject.BroadcastMessage("HidePanel", SendMessageOptions.DontRequireReceiver);

		StartCoroutine ("HideCoro");
	}

	private IEnumerator HideCoro()
    {
		yield return new WaitForSeconds(2);
		gameObject.SetActive(false);
	}
}
