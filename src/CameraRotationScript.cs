using System.Collections;
using UnityEngine;

/// <summary>
/// Turns the camera about the vertical axis by an angle over a given time.
/// </summary>
public class CameraRotationScript : MonoBehaviour {

	public void Rotate (float angle, float time) {
		StartCoroutine(Turn(angle, time));
	}

	IEnumerator Turn (float angle, float time) {
		for (float done = 0f; done < time; done += Time.deltaTime) {
			transform.Rotate(Vector3.up * angle * Mathf.Min(Time.deltaTime, time - done) / time, Space.World);
			yield return null;
		}
	}
}
