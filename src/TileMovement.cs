using UnityEngine;

/// <summary>
/// A moving tile: swings value units each way along x (Xaxis) or z, or up and down when floating,
/// at floating_speed radians a second. A player standing in its trigger is carried along.
/// </summary>
public class TileMovement : MonoBehaviour {

	public bool Xaxis, is_floating, is_misc;
	public float value, floating_speed = 1f;

	Vector3 start;
	Transform rider;

	void Start () {
		start = transform.localPosition;
	}

	void Update () {
		Vector3 before = transform.position;
		Vector3 axis = is_floating ? Vector3.up : (Xaxis ? Vector3.right : Vector3.forward);
		transform.localPosition = start + axis * value * Mathf.Sin(Time.time * floating_speed);
		if (rider != null) {
			rider.position += transform.position - before;
		}
	}

	void OnTriggerEnter (Collider other) {
		if (other.CompareTag(Constants.TANK3D_TAG_PLAYER)) {
			rider = other.transform;
			Constants.StandingOnTiles = true;
		}
	}

	void OnTriggerExit (Collider other) {
		if (other.CompareTag(Constants.TANK3D_TAG_PLAYER)) {
			rider = null;
			Constants.StandingOnTiles = false;
		}
	}
}
