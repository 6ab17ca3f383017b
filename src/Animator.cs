using UnityEngine;
using System.Collections;

/// <summary>
/// Tweens run as coroutines by the caller; each reaches its target after the given time, at once for
/// 0.
/// </summary>
public static class Animator {

	public static IEnumerator MoveTo (Transform transform, Vector3 localTarget, float time) {
		Vector3 start = transform.localPosition;
		float elapsed = 0;
		while (elapsed < time) {
			yield return null;
			elapsed += Time.deltaTime;
			transform.localPosition = Vector3.Lerp(start, localTarget, elapsed / time);
		}
		transform.localPosition = localTarget;
	}

	public static IEnumerator ColorTo (Material material, Color target, float time) {
		Color start = material.color;
		float elapsed = 0;
		while (elapsed < time) {
			yield return null;
			elapsed += Time.deltaTime;
			material.color = Color.Lerp(start, target, elapsed / time);
		}
		material.color = target;
	}
}
