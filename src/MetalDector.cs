/*
 * Stays active only on the level given in level and deactivates itself elsewhere at start. When
 * the player enters, it disables its own collider so it fires once, plays the alarm, turns the
 * light red, puts every AIController into alert chase and starts an endless pulse.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class MetalDector : MonoBehaviour {

	public Light directionalLight;
	public AudioSource metalDetectorSFX;
	public int level;
	// Use this for initialization
	void Start () {

		if (Constants.Selected_Level != level) {
			gameObject.SetActive (false);
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag.Equals (Constants.TANK3D_TAG_PLAYER)) {
			GetComponent<Collider>().enabled = false;
			metalDetectorSFX.Play ();
			directionalLight.color = Color.red;
			AIController[] enemys = FindObjectsOfType<AIController> ();
			for (int i = 0; i < enemys.Length; i++) {
				enemys[i].runThreshold = 100f;
				enemys[i].isNeedToChase = true;
				enemys[i].isAlert = true;
			}
			StartCoroutine (BlinkLight ());
		}
	}

	public IEnumerator BlinkLight()
	{
		while (true) {
			// Intensity moves between 1 and 0.5 in steps of 0.01 per frame, so one full pulse
			// takes about 100 frames.
			while (directionalLight.intensity < 1f) {
				directionalLight.intensity +=  0.01f;
				yield return new WaitForEndOfFrame();
			}
			yield return new WaitForEndOfFrame();
			while (directionalLight.intensity > 0.5f) {
				directionalLight.intensity -= 0.01f;
				yield return new WaitForEndOfFrame();
			}
		}
	}
}
