/*
 * Raises and lowers the spikes forever: a 1 s local-Y tween down, a wait of down_time, then a 1 s
 * tween up and a wait of up_time. A player entering the trigger takes damage_cost once per entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class spike_tiles : MonoBehaviour {

	public float tween_value_up;
	public float tween_value_down;
	public float up_time;
	public float down_time;
	public float damage_cost;

	Vector3 up_pos;
	Vector3 down_pos;
	// Use this for initialization
	void Start () {
		up_pos = transform.position;

		StartCoroutine ("move_spikes");
	}

	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator move_spikes(){
		while (true) {
			// Cancelling first stops a tween still running from the last step from fighting the
			// new one. With down_time 0.5, the downward move is cut off about halfway before the
			// spikes rise.
			LeanTween.cancel (gameObject);
			LeanTween.moveLocalY (gameObject, tween_value_down, 1.0f);
			yield return new WaitForSeconds (down_time);
			LeanTween.cancel (gameObject);
			LeanTween.moveLocalY (gameObject, tween_value_up, 1.0f);
			yield return new WaitForSeconds (up_time);
		}
	}

	void OnTriggerEnter(Collider other){
		if (other.tag == Constants.TANK3D_TAG_PLAYER) {
			other.gameObject.GetComponent<HealthController> ().getHitWithDamage (damage_cost, 0, false);
		}
	}
}
