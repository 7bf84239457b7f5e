/*
 * When the player enters this trigger, makes the active hammer button or the door-key button
 * blink. is_hammer chooses which one, and each is found by tag.
 */
using UnityEngine;

public class StartKeyBlinking : MonoBehaviour {

	public bool is_hammer;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other) {
		if (is_hammer) {
			// The lookup runs for any collider, before the tag check.
			GameObject hammerBtn = GameObject.FindGameObjectWithTag("hammerBtn");
			if (other.tag == Constants.TANK3D_TAG_PLAYER && hammerBtn && hammerBtn.activeSelf) {
				hammerBtn.GetComponent<KeyBlinking>().makeItBlink();
			}
		} else {
			GameObject doorBtn = GameObject.FindGameObjectWithTag("KeyToOpen");
			if (other.tag == Constants.TANK3D_TAG_PLAYER && doorBtn && doorBtn.activeSelf) {
				doorBtn.GetComponent<KeyBlinking>().makeItBlink();
			}
		}
	}
}
