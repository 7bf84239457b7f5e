using UnityEngine;

/// <summary>
/// The arrow over the player's head: while enabled it points level toward target.
/// </summary>
public class NewGuidingArrow : MonoBehaviour {

	public Transform target;

	void Update () {
		Vector3 toTarget = target.position - transform.position;
		toTarget.y = 0f;
		if (toTarget != Vector3.zero) {
			transform.rotation = Quaternion.LookRotation(toTarget);
		}
	}
}
