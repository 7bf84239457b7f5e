/*
 * Lets the player take luggage on collision with a belt point that still holds a bag. The bag
 * moves into the player's hand, at the head or the hand position depending on the selected level,
 * and every AIController is put into alert chase. playerGotLuggage limits this to one bag.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class GetBagFromConveyerBelt : MonoBehaviour {

	public Animator playerAnimator;
	public Controller3DExample playerController;
	public GameObject bag;
	public GameObject playerHand;
	public GameObject luggagePos;
	public List<int> levelsForLuggageOnHead;
	public GameObject luggageOnHeadPos;

	private bool isLuggageOnHead;
	private bool playerGotLuggage;
	public GameObject guidingArrow;
	// Use this forinitialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag.Equals ("luggageOnCoveyer" )) {
			if (!col.gameObject.GetComponent<CheckConveyerBeltIsEnpty> ().isEmpty && !playerGotLuggage) {
				playerGotLuggage = true;
				// Any match with the selected level picks the head pose; an empty list keeps the
				// hand pose.
				foreach (int i in levelsForLuggageOnHead) {
					if (i == Constants.Selected_Level) {
						isLuggageOnHead = true;
					}
				}

				bag = col.gameObject.GetComponent<CheckConveyerBeltIsEnpty> ().child;
				bag.transform.SetParent (null);
				bag.transform.SetParent (playerHand.transform, true);
				if (isLuggageOnHead) {
					bag.transform.localPosition = luggageOnHeadPos.transform.localPosition;
					bag.transform.localRotation = luggageOnHeadPos.transform.localRotation;
					playerAnimator.SetTrigger ("luggageOnHead");

					// The guiding arrow is raised to a fixed local height only when the bag is
					// carried on the head.
					Vector3 temp = guidingArrow.transform.localPosition;
					temp.y = 4.18f;
					guidingArrow.transform.localPosition = temp;
				}
				else {
					bag.transform.localPosition = luggagePos.transform.localPosition;
					bag.transform.localRotation = luggagePos.transform.localRotation;
					playerAnimator.SetBool ("moveWithBag", true);
				}
					


				AIController[] enemys = FindObjectsOfType<AIController> ();
				for (int i = 0; i < enemys.Length; i++) {
					enemys [i].runThreshold = 100f;
					enemys [i].isNeedToChase = true;
					enemys [i].isAlert = true;
				}
			}
			// Runs on any collision with a belt point, even an empty one or after the bag was
			// taken, and fires the luggage animation on every passenger tagged conveyerPassenger.
			AlertPassenger ();
			enabled = false;
		}
	}

	public void AlertPassenger()
	{
		GameObject[] passengers = GameObject.FindGameObjectsWithTag ("conveyerPassenger");

		foreach (GameObject each in passengers) {
			each.GetComponent<Animator> ().SetTrigger ("luggageIsGone");
		}
	}
}
