/*
 * Swings this object between +angle and −angle about one axis on a sine. It deals damage_cost to
 * the player once per trigger entry.
 */
using UnityEngine;

public class pendulum_oscilation : MonoBehaviour {

	public bool is_around_x_axis;
	public float angle = 40.0f;
	public float speed = 1.5f;
	public float damage_cost;

	Quaternion qStart;
	Quaternion qEnd;
	// Use this for initialization
	void Start () {

		// A set flag picks the forward (z) axis, otherwise right (x).
		if (is_around_x_axis == true) {
			qStart = Quaternion.AngleAxis (angle, Vector3.forward);
			qEnd = Quaternion.AngleAxis (-angle, Vector3.forward);
		} else {
			qStart = Quaternion.AngleAxis (angle, Vector3.right);
			qEnd = Quaternion.AngleAxis (-angle, Vector3.right);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The blend factor (sin+1)/2 stays in [0,1]. At Time.time 0 it is 0.5, halfway between the
		// ends. With speed 1.5 a full swing takes about 4.19 s. The world rotation is overwritten
		// each frame.
		transform.rotation = Quaternion.Lerp (qStart, qEnd, (Mathf.Sin (Time.time*speed) + 1.0f) / 2.0f);
	}


	void OnTriggerEnter(Collider other){
		if (other.tag == Constants.TANK3D_TAG_PLAYER) {
			other.gameObject.GetComponent<HealthController> ().getHitWithDamage (damage_cost, 0, false);
		}
	}
}
