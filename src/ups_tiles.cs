using UnityEngine;

/// <summary>
/// Moves a tile along one axis by a sine offset every frame when floating is enabled.
/// </summary>
public class ups_tiles : MonoBehaviour {

	public bool is_floating;
	public float float_range;
	public bool is_around_x_axis;
	public bool is_around_y_axis;

	float originalX;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		if (is_floating == true) {
			if (is_around_y_axis == true) {
				// The offset is added to the current position each frame rather than to a fixed
				// origin, so the motion builds up and its size depends on frame rate.
				transform.position = new Vector3 (transform.position.x, transform.position.y + (Mathf.Sin (Time.time) * float_range), transform.position.z);
			}
			else if (is_around_x_axis == true) {
				transform.position = new Vector3 (transform.position.x + (Mathf.Sin (Time.time) * float_range), transform.position.y , transform.position.z);
			} else {
				transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z + (Mathf.Sin (Time.time) * float_range));
			}
		}
	}
}
