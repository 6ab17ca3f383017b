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
		this.initPosition = vec;
	}

	public void StartObstacle() {
		// Start position is recorded once; repeated starts snap back to it.
		if (!this.initialized) {
			this.initialized = true;
			this.initPosition = base.transform.localPosition;
		}
		base.transform.localPosition = this.initPosition;
		// Coroutines cannot start on an inactive object, so the restart is skipped then; the
		// position is still reset.
		if (base.gameObject.activeInHierarchy) {
			base.StopAllCoroutines();
			if (GameManager.LastScore >= PluginManagerBinding.spider_start_normal_level && GameManager.gameMode != GameMode.EasyMode) {
				base.StartCoroutine("AnimCoro");
			}
		}
	}

	private IEnumerator AnimCoro() {
		while (true) {
			yield return new WaitForEndOfFrame();
			this.pointToMove = this.frame.GetSize().y / 2f - base.gameObject.renderer.bounds.extents.y;
			// Same constant-speed share as the horizontal version, on y. Example: pointToMove 3, y
			// at 0 gives |3/6| = 0.5 of animTime.
			this.delta = Mathf.Abs((this.pointToMove + base.gameObject.transform.localPosition.y) / (this.pointToMove * 2f));
			yield return base.StartCoroutine(Animator.MoveTo(base.gameObject.transform, new Vector3(base.gameObject.transform.localPosition.x, -this.pointToMove, base.gameObject.transform.localPosition.z), this.animTime * this.delta));
			yield return new WaitForEndOfFrame();
			this.delta = 1f - Mathf.Abs((this.pointToMove + base.gameObject.transform.localPosition.y) / (this.pointToMove * 2f));
			yield return base.StartCoroutine(Animator.MoveTo(base.gameObject.transform, new Vector3(base.gameObject.transform.localPosition.x, this.pointToMove, base.gameObject.transform.localPosition.z), this.animTime * this.delta));
		}
	}

	public void StopAnim() {
		base.StopAllCoroutines();
	}
}
