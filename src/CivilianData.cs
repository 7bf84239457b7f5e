using System;
using UnityEngine;


/// <summary>
/// Inspector data holder for one civilian; it carries the same fields CivilianAI reads, plus civID
/// limited to 0..4.
/// </summary>
public class CivilianData : MonoBehaviour {

	public float movementSpeed = 0.5f;

	public bool isRandomMovement;
	public float turningStay;
	public bool isWaitForTrigger;
	public Transform[] points;
	[Range(0, 4)] public int civID;

	public CivilianAI.CivilianState State_;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
