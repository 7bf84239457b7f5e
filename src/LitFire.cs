/*
 * Active only when level 17 is selected. When the player walks in, the player animation is
 * triggered, and 2 seconds later the fire object is shown and every AIController is alerted and
 * set to chase.
 */
using System;
using UnityEngine;

public class LitFire : MonoBehaviour {

	public GameObject parent;
	// Use this for initialization
	void Start () {
		if (Constants.Selected_Level != 17) {
			gameObject.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider collision){

		if (collision.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER)) {
			// Disabling the collider makes the trigger fire at most once.
			GetComponent<Collider>().enabled=false;
			Controller3DExample pc = collision.gameObject.GetComponent<Controller3DExample>();
			pc.playerAnim.SetTrigger("lightGroundFire");
			Invoke ("enableFire",2.0f);
			// Both invokes share the same delay, so the fire appears as the enemies react.
			Invoke ("fire",2.0f);
		}

	}

	void fire(){
		AIController[] aiControllers = FindObjectsOfType<AIController> ();
		for(int i=0;i<aiControllers.Length;i++){
			// Affects every AIController present when the delay ends, including ones not near the
			// fire.
			aiControllers [i].runThreshold = 100.0f;
			aiControllers [i].isNeedToChase = true;
			aiControllers [i].isAlert = true;
		}
	}

	void enableFire(){

		parent.SetActive (true);
	}
}
