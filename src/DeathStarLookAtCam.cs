using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DeathStarLookAtCam : MonoBehaviour {
	public GameObject cam;
	// Use this for initialization
	void Start () {
		cam = GameObject.FindGameObjectWithTag ("MainCamera");
		StartCoroutine (LookAtCam());
	}
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Turns toward the main camera at the end of every frame. The camera is looked up only once,
	/// in Start.
	/// </summary>
	IEnumerator LookAtCam(){
		while (true) {
			yield return new WaitForEndOfFrame ();
			if (cam != null) {
				transform.LookAt (cam.transform);
			}
		}
	}
}
