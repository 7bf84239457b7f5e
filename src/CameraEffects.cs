using System.Collections;
using UnityEngine;

/// <summary>
/// On "cameraholder": shakes the camera when a shot is fired.
/// </summary>
public class CameraEffects : MonoBehaviour {

	public float shakeTime = 0.2f;
	public float shakeAmount = 0.1f;

	public void fireShakeCamera () {
		StopAllCoroutines();
		StartCoroutine(Shake());
	}

	IEnumerator Shake () {
		Vector3 rest = transform.localPosition;
		for (float t = 0f; t < shakeTime; t += Time.deltaTime) {
			transform.localPosition = rest + Random.insideUnitSphere * shakeAmount;
			yield return null;
		}
		transform.localPosition = rest;
	}
}
