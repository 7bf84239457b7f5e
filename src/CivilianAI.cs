/*
 * Runs one civilian's behaviour once the game starts. A coroutine waits for the continue flag and
 * may make the civilian dance until a global action flag is set, then runs the action for the
 * chosen state. Only the patrol and laying states do anything; patrol copies this object's route
 * settings into the CivilianPetrol component and enables it. SomeThingIsStolen raises every tagged
 * enemy's run threshold, plays the help sound and fires the luggage animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class CivilianAI : MonoBehaviour {


	public enum CivilianState
	{
		Petrolings,
		TalkingSitPose,
		TalkingStandPose,
		Dancing,
		Dining,
		Laying
	}


	public float movementSpeed = 0.01f;

	public bool isNeedToWaitForTrigger;

	public AudioSource help;

	public Animator Anim;

	public bool isRandomMovement;
	public float turningStay;
	public Transform[] points;
	public CivilianPetrol petrol;


	public CivilianState State_;

	// Use this for initialization
	void Start () {
		StartCoroutine (startAction());
	}

	IEnumerator startAction()
	{
		// The flag is polled once per second, so the action starts up to a second after
		// Constants.isContinuePressed turns true.
		yield return new WaitForSeconds (1f);
		while (!Constants.isContinuePressed)
		{
			yield return new WaitForSeconds(1f);
		}

		if (isNeedToWaitForTrigger) {
			Anim.SetTrigger("Dancing");
			while (!Constants.ActionTriggered)
			{
				yield return new WaitForSeconds(0.5f);
			}
			Anim.SetTrigger("BackToIdle");
			PerformAction();
		}
		else
		{
			PerformAction();
		}
	}
	/// <summary>
	/// performanc the civilian state action
	/// </summary>
	void PerformAction()
	{
		switch (State_) {
			case CivilianState.Petrolings:
				AssignDataToCivilianPetrol();break;
			case CivilianState.Laying:
				Laying();break;
		}
	}

	void Laying()
	{
		Anim.SetTrigger ("laying");
	}

	void AssignDataToCivilianPetrol()
	{
		Anim.SetFloat ("isSkeleton", 1);
		petrol.isRandomMovement = isRandomMovement;
		petrol.turningStay = turningStay;
		petrol.points = points;
		petrol.movementSpeed = movementSpeed;
		petrol.enabled = true;

	}

	public void SomeThingIsStolen()
	{
		GameObject[] enemyLists = GameObject.FindGameObjectsWithTag (Constants.TANK3D_TAG_ENEMY);

		foreach (GameObject each in enemyLists) {
			each.GetComponent<AIController>().runThreshold = 100;
		}
		help.Play ();
		Anim.SetTrigger ("luggageIsGone");
	}
}
