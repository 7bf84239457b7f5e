using UnityEngine;

/// <summary>
/// The level 2 ladder: moves along direction at speed until ColliderChecker reports that its marker
/// cube reached the destination.
/// </summary>
public class LadderUpDown : MonoBehaviour {

	public bool isReachedToDestination;
	public Vector3 direction = Vector3.down;
	public float speed = 1f;

	void Update () {
		if (!isReachedToDestination) {
			transform.position += direction * speed * Time.deltaTime;
		}
	}
}
