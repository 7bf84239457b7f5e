using UnityEngine;

/// <summary>
/// Spins at 50 degrees per second around local Z; angle, speed and the quaternions are not read.
/// </summary>
public class revolving_hurdle_rotation : MonoBehaviour {

	public bool is_around_x_axis;
	public float angle = 40.0f;
	public float speed = 1.5f;
	
	Quaternion qStart;
	Quaternion qEnd;

	// Update is called once per frame
	void Update () {
		transform.Rotate (0.0f, 0.0f, 50.0f * Time.deltaTime);
	}

}
