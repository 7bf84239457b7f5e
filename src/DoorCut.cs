using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DoorCut : MonoBehaviour {
	GameObject Effect;
	AudioSource FileCutSound;
	bool is_sound_played=false;
	// Use this for initialization
	void Start () {
		Effect = (GameObject)Resources.Load ("particleEffects/Fire_01", typeof(GameObject));
		FileCutSound = GameObject.FindGameObjectWithTag ("FileCutSound").GetComponent<AudioSource> ();
	}
	// Update is called once per frame
	void Update () {
	}
	void OnCollisionEnter(Collision col){

		if (col.collider.gameObject.tag == Constants.TANK3D_TAG_File) {
			GameObject tempEffect = Instantiate (Effect);
			tempEffect.transform.position = col.contacts [0].point;
			// The sound and the FileCutRemains decrement run once per cut, on the hit that finds the
			// hinge still on. The flag is only reset two seconds after a hinge is removed.
			if (!is_sound_played && gameObject.GetComponent<HingeJoint> ()) {
				FileCutSound.Play ();
				is_sound_played = true;
				Constants.FileCutRemains--;
			}
			// Only the first file hit on a hinged door starts the release. Later hits only spawn
			// fire effects.
			if (gameObject.GetComponent<HingeJoint> ()) {
				Destroy (gameObject.GetComponent<HingeJoint> ());
				StartCoroutine (unFreezeAllConstrains (col.gameObject));
			}
		}
	}

	IEnumerator unFreezeAllConstrains(GameObject File){
		// The door stays frozen for two seconds after the hinge goes.
		yield return new WaitForSeconds (2);
		gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
		is_sound_played = false;
	}
}
