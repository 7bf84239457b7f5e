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
				// Each frame adds the change of the sine offset, so the tile swings float_range
				// about its place whatever the frame rate.
				transform.position = new Vector3 (transform.position.x, transform.position.y + (Mathf.Cos (Time.time) * float_range * Time.deltaTime), transform.position.z);
			}
			else if (is_around_x_axis == true) {
				transform.position = new Vector3 (transform.position.x + (Mathf.Cos (Time.time) * float_range * Time.deltaTime), transform.position.y , transform.position.z);
			} else {
				transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z + (Mathf.Cos (Time.time) * float_range * Time.deltaTime));
			}
		}
	}
}
