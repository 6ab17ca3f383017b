using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObstacleAnim : MonoBehaviour {

	private Vector3 initPosition;

	public GameObject objToMove;

	public EnumObstacleAnim anim;

	private Frame frame;

	private void Awake() {
		this.initPosition = this.objToMove.transform.localPosition;
		this.frame = base.gameObject.GetComponent<Frame>();
	}

	public void StartAnim() {
		// Stopping first keeps a repeated start from running two copies of the loop.
		base.StopCoroutine("AnimCoro");
		base.StartCoroutine("AnimCoro");
	}

	private IEnumerator AnimCoro() {
		while (true) {
			yield return 0;
		}
	}

	public void StopAnim() {
		base.StopCoroutine("AnimCoro");
	}
}
