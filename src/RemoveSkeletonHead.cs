using UnityEngine;

/// <summary>
/// The skull of a skeleton guard (HealthController.skeletonHead): RemoveHead knocks it off the
/// dead body and clears it away five seconds later.
/// </summary>
public class RemoveSkeletonHead : MonoBehaviour {

	public void RemoveHead () {
		transform.parent = null;
		gameObject.AddComponent<Rigidbody>().AddForce(Vector3.up * 2f, ForceMode.Impulse);
		Destroy(gameObject, 5f);
	}
}
