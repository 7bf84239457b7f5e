/*
 * In the listed levels the player starts out carrying a bag. Once the shared hint counter reaches
 * hintTarget, the bag is dropped as a separate object that slides to targetPos, and 1.5 seconds
 * later every AIController in the scene switches to chasing.
 */
using UnityEngine;
using System.Collections.Generic;


public class PlayerPutBagOnMetalDetector : MonoBehaviour {


	public int hintTarget;
	public Animator playerAnim;
	public GameObject playerBag;
	public GameObject bagPrefab;
	public GameObject bagInstansiatePos;
	public List<int>levelNums;
	public GameObject HolyEffect;
	public GameObject targetPos;
	// Use this for initialization
	void Start () {
		foreach (int item in levelNums) {
			if (Constants.Selected_Level == item) {
				playerBag.SetActive (true);
				playerAnim.SetBool ("moveWithBag", true);
			}
		}
	
	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerLevelEndEscape.HINT_COUNT == hintTarget) {
			PlayerPutBagAndAlert ();
			// Setting 999 keeps the drop from repeating on later frames while the counter still
			// matches.
			this.hintTarget = 999;
		}
	
	}
	public void PlayerPutBagAndAlert(){
		Instantiate (HolyEffect, transform.position, Quaternion.identity);
		playerAnim.SetBool ("moveWithBag", false);
		playerBag.SetActive (false);
		GameObject bag = Instantiate (bagPrefab, bagInstansiatePos.transform.position, Quaternion.identity) as GameObject;
		iTween.MoveTo(bag.gameObject,iTween.Hash("position",targetPos.transform.position,"time",25));
		// Invoke looks the method up by name, so this string must match ALertGuards exactly.
		Invoke ("ALertGuards", 1.5f);
	}
	public void ALertGuards(){
		AIController[] all_aiControllers = GameObject.FindObjectsOfType<AIController> ();
		for (int i = 0; i < all_aiControllers.Length; i++) {
			all_aiControllers [i].runThreshold = 100;
			all_aiControllers [i].isNeedToChase = true;
			all_aiControllers [i].isAlert = true;
		}
	}
}
