/*
 * At start, Random.Range(0, 10) gives a whole number from 0 to 9, and below 5 (a 5-in-10 chance)
 * an endless loop begins. The loop waits 0.5 to 1.5 s, plays the snore, then waits the clip's
 * length plus 0.5 to 1.0 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SleepingStickmanSnore : MonoBehaviour {
	public AudioSource audioSource;
	// Use this for initialization
	void Start () {
		audioSource = GetComponent<AudioSource> ();
		StartSnore ();
	}
	// Update is called once per frame
	void Update () {
		
	}

	public void StartSnore(){
		int randNo = Random.Range (0, 10);
		if (randNo < 5) {
			StartCoroutine (PlaySnore());
		}
	}

	IEnumerator PlaySnore(){
		while (true) {
			float startDelay = Random.Range (0.5f, 1.5f);
			yield return new WaitForSeconds (startDelay);
			audioSource.Play ();
			float endDelay = Random.Range (0.5f, 1.0f);
			yield return new WaitForSeconds (audioSource.clip.length + endDelay);
		}
	}
}
