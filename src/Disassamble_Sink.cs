/*
 * While a player-tagged collider stays inside this trigger, that player's Controller3DExample gets
 * is_sink_in_hand set and this object stored as sinktohide. Leaving the trigger clears only the
 * flag.
 */
using UnityEngine;

public class Disassamble_Sink : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerStay(Collider other) {
		if(other.gameObject.tag == Constants.TANK3D_TAG_PLAYER){
			other.gameObject.GetComponent<Controller3DExample>().is_sink_in_hand = true;
			other.gameObject.GetComponent<Controller3DExample>().sinktohide = this.gameObject;
		}
	}
	void OnTriggerExit(Collider other) {
		if(other.gameObject.tag == Constants.TANK3D_TAG_PLAYER){
			other.gameObject.GetComponent<Controller3DExample>().is_sink_in_hand = false;
		}
	}
}
