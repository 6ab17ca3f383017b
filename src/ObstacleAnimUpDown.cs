/*
 * Moves an obstacle up and down between its frame's top and bottom edges, once the last score
 * reaches spider_start_normal_level outside EasyMode.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObstacleAnimUpDown : MonoBehaviour {
	private Vector3 initPosition;

	public Frame frame;

	private float pointToMove;

	private bool initialized;

	public float animTime = 1f;

	private float delta;

	public void SetProperInitPosition(Vector3 vec) {
		initPosition = vec;
	}

	public void StartObstacle() {
		if (!initialized) {
			initialized = true;
			initPosition = transform.localPosition;
		}
		transform.localPosition = initPosition;
		// Coroutines can only start on an active object, so an inactive obstacle just gets its
		// position reset.
		if (gameObject.activeInHierarchy) {
			StopAllCoroutines();
			if (GameManager.LastScore >= PluginManagerBinding.spider_start_normal_level && GameManager.gameMode != GameMode.EasyMode) {
				StartCoroutine("AnimCoro");
			}
		}
	}

	private IEnumerator AnimCoro() {
		while (true) {
			yield return new WaitForEndOfFrame();
			// Recomputed each pass so the limit follows frame or renderer size changes; half the
			// frame height minus the renderer's half height keeps its edge inside.
			pointToMove = frame.GetSize().y / 2f - renderer.bounds.extents.y;
			delta = Mathf.Abs((pointToMove + transform.localPosition.y) / (pointToMove * 2f));
			yield return StartCoroutine(Animator.MoveTo(transform, new Vector3(transform.localPosition.x, -pointToMove, transform.localPosition.z), animTime * delta));
			yield return new WaitForEndOfFrame();
			// One minus the fraction already travelled, so the upward leg from -pointToMove takes
			// the full animTime.
			delta = 1f - Mathf.Abs((pointToMove + transform.localPosition.y) / (pointToMove * 2f));
			yield return StartCoroutine(Animator.MoveTo(transform, new Vector3(transform.localPosition.x, pointToMove, transform.localPosition.z), animTime * delta));
		}
	}

	public void StopAnim() {
		StopAllCoroutines();
	}
}
