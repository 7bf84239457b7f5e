using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Flame jet that switches its trigger and particles on for flame_in_time, then off for
/// flame_out_time, repeating.
/// </summary>
public class dragon_head : MonoBehaviour {

	public float flame_in_time;
	public float flame_out_time;
	public float fire_range;
	public float damage_cost;

	bool is_in_fire;

	// Use this for initialization
	void Start () {
		is_in_fire = false;
		StartCoroutine ("flame_in_out");
	}

	IEnumerator flame_in_out(){

		while (true) {
			GetComponent<Collider> ().enabled = true;
			gameObject.GetComponent<ParticleSystem> ().Play ();
			yield return new WaitForSeconds (flame_in_time);
			GetComponent<Collider> ().enabled = false;
			gameObject.GetComponent<ParticleSystem> ().Stop ();
			// Clearing the flag ends any running damage loop when the flame goes out.
			is_in_fire = false;
			yield return new WaitForSeconds (flame_out_time);

		}
	}
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider other){

		// The flag stops a second damage coroutine from starting while one is already running; one
		// still waiting out its 0.2 s from before the player left is stopped first.
		if (other.tag == Constants.TANK3D_TAG_PLAYER && is_in_fire == false) {
			is_in_fire = true;
			StopCoroutine ("in_fire_coroutine");
			StartCoroutine ("in_fire_coroutine");
		}
	}

	void OnTriggerExit(Collider other){
		if (other.tag == Constants.TANK3D_TAG_PLAYER) {
			is_in_fire = false;
		}
	}

	IEnumerator in_fire_coroutine(){

		// The player takes damage_cost*10 every 0.2 s while inside; for example damage_cost 2
		// gives 20 per tick, about 100 per second.
		while (is_in_fire == true) {
			yield return new WaitForSeconds (0.2f);
			GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_PLAYER).GetComponent<HealthController> ().getHitWithDamage (damage_cost*10,0,false);
		}
	}
}
