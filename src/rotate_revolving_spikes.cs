/*
 * Spins this object about local y at 100 degrees per second, reversed when is_anti_clock_wise is
 * set. It deals damage_cost to the player on each trigger entry.
 */
using UnityEngine;

public class rotate_revolving_spikes : MonoBehaviour {

	public bool is_anti_clock_wise;
	public bool is_around_x_axis;

	public float damage_cost;

	float originalX;
	public float float_range = 1.0f;
	float speed = 2.0f;
	int spinDirection = 1;

	// Use this for initialization
	void Start () {
		if (is_anti_clock_wise == true) {
			spinDirection = -1;
		}
		originalX = transform.position.x;
	}

	// Update is called once per frame
	void Update () {
		// 50 × 2 degrees per second, times −1 when anticlockwise, scaled by frame time.
		transform.Rotate (0.0f, 50.0f*speed*spinDirection*Time.deltaTime, 0.0f);
	}


	void OnTriggerEnter(Collider other){
		if (other.tag == Constants.TANK3D_TAG_PLAYER) {
			other.gameObject.GetComponent<HealthController> ().getHitWithDamage (damage_cost, 0, false);
		}
	}
}
