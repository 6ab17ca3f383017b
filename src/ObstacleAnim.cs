/*
 * Caches the moved object's local position and sibling Frame on Awake, and drives a per-frame
 * coroutine by start and stop calls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObstacleAnim : MonoBehaviour {

	private Vector3 initPosition;

	public GameObject objToMove;

	public EnumObstacleAnim anim;

	private Frame frame;

	private void Awake() {
		initPosition = objToMove.transform.localPosition;
		frame = gameObject.GetComponent<Frame>();
	}

	public void StartAnim() {
		// Stopping first keeps repeated calls from stacking copies of the coroutine.
		StopCoroutine("AnimCoro");
		StartCoroutine("AnimCoro");
	}

	private IEnumerator AnimCoro() {
		while (true) {
			yield return 0;
		}
	}

	public void StopAnim() {
		StopCoroutine("AnimCoro");
	}
}
