using UnityEngine;

/// <summary>
/// Flies an enemy aircraft (hovering, straight on, or circling for PlaneRotate) and raises
/// OnStartFiring once, when the player first comes within fireRange; GenericCannonScript listens.
/// </summary>
public class GenericMovementScript : MonoBehaviour {

	public enum MovementType { Hover, PlaneStraight, PlaneRotate }

	public static event System.Action<MovementType> OnStartFiring;

	public MovementType movementType;
	public float speed = 10f, turnSpeed = 30f, fireRange = 40f;
	bool firing;

	void Update () {
		if (movementType != MovementType.Hover) {
			transform.position += transform.forward * speed * Time.deltaTime;
		}
		if (movementType == MovementType.PlaneRotate) {
			transform.Rotate(0f, turnSpeed * Time.deltaTime, 0f);
		}
		if (!firing && Vector3.Distance(transform.position, Methods.getPlayer().transform.position) < fireRange) {
			firing = true;
			if (OnStartFiring != null) {
				OnStartFiring(movementType);
			}
		}
	}
}
