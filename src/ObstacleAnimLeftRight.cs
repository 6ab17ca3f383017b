/*
 * Slides an obstacle back and forth horizontally inside its frame, edge to edge, once score and
 * game mode allow it. StartObstacle resets the position and restarts the loop, and StopAnim halts
 * it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObstacleAnimLeftRight : MonoBehaviour {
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
		// The first call captures the resting position, overwriting any value set earlier through
		// SetProperInitPosition; later calls reuse the stored value.
		if (!initialized) {
			initialized = true;
			initPosition = transform.localPosition;
		}
		transform.localPosition = initPosition;
		pointToMove = frame.GetSize().x / 2f - renderer.bounds.extents.x;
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
			pointToMove = frame.GetSize().x / 2f - renderer.bounds.extents.x;
			// Scales duration by the distance left so speed stays steady: with pointToMove 4 at x
			// 0, delta is 0.5, and the return leg from -4 gets delta 1.
			delta = Mathf.Abs((pointToMove + transform.localPosition.x) / (pointToMove * 2f));
			yield return StartCoroutine(Animator.MoveTo(transform, new Vector3(-pointToMove, transform.localPosition.y, transform.localPosition.z), animTime * delta));
			yield return new WaitForEndOfFrame();
			delta = 1f - Mathf.Abs((pointToMove + transform.localPosition.x) / (pointToMove * 2f));
			yield return StartCoroutine(Animator.MoveTo(transform, new Vector3(pointToMove, transform.localPosition.y, transform.localPosition.z), animTime * delta));
		}
	}

	public void StopAnim() {
		StopAllCoroutines();
	}
}
