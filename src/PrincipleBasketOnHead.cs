/*
 * Turns on the principle's NavMeshAgent 0.5 s after start. PlayHelpWithDelay waits 1 s, then loops
 * the help sound without end, each time waiting the clip's length plus a random 0.9 to 1.9 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PrincipleBasketOnHead : MonoBehaviour {
	public Animator anim;
	public GameObject parent;
	public AudioSource helpSFX;
	public NavMeshAgent agent;
	// Use this for initialization
	void Start () {
		Invoke ("EnableAgent", 0.5f);
	}
	// Update is called once per frame
	void Update () {
		
	}

	public IEnumerator PlayHelpWithDelay(){
		yield return new WaitForSeconds (1f);
		while (true) {
			helpSFX.Play ();
			float delay = Random.Range (0.9f, 1.9f);
			yield return new WaitForSeconds (helpSFX.clip.length + delay);
		}
	}

	void EnableAgent(){
		agent.enabled = true;
	}
}
