/*
 * Shows robberyButton while this object's trigger overlaps a collider tagged "startRobbery". The
 * button turns on at entry and on every stay callback, and off at exit.
 */
using UnityEngine;
using System.Collections;

public class StartRobbery : MonoBehaviour {
	public GameObject robberyButton;
	bool triggerStay=false;
	Collider triggerCol;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag.Equals("startRobbery")){
			// triggerCol keeps the last matching collider to enter; only OnTriggerStayDelay reads
			// it.
			triggerCol=col;
			robberyButton.SetActive(true);
		}
	}
	
	void OnTriggerExit(Collider col){
		if(col.gameObject.tag.Equals("startRobbery")){
			robberyButton.SetActive(false);
		}
	}

	/// <summary>
	/// Setting the button active on every stay brings it back if it was hidden while the overlap
	/// lasts.
	/// </summary>
	void OnTriggerStay(Collider col){
		if(col.gameObject.tag.Equals("startRobbery")){
			robberyButton.SetActive(true);
		}
	}

	IEnumerator OnTriggerStayDelay(){
		if(triggerCol.gameObject.tag.Equals("startRobbery")){
			while(triggerStay){
				robberyButton.SetActive(true);
				yield return new WaitForSeconds(1f);
			}
		}
		yield return null;
	}

}
