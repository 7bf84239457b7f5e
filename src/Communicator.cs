/*
 * Lets the player carry a character. Start caches the player by tag and the object holding Chest
 * among its children as the wrist. MakeMeChild disables the parent NavMeshAgent and every
 * BoxCollider on that object. It then reparents the object to the wrist at PosRotSiz[0] and Euler
 * angles PosRotSiz[1], so Start must have run and the array needs at least two entries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Communicator : MonoBehaviour
{
	public GameObject Player;
	private GameObject Wrist;
	bool isLifting;
	private GameObject Girl;

	public Vector3[] PosRotSiz;

	public float TimeToLift = 1.0f;

	// Start is called before the first frame update
	void Start()
	{
		Player = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);
		Wrist = Player.GetComponentInChildren<Chest>().gameObject;
	}

	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// Clears isLifting once TimeToLift seconds have passed.
	/// </summary>
	IEnumerator TimerToStop()
	{
		yield return new WaitForSeconds(TimeToLift);
		isLifting = false;
	}

	void PickMeUP()
	{
		Player.GetComponent<Animator>().SetTrigger("StandUp");
	}

	void MakeMeChild()
	{
		NavMeshAgent girlAgent = GetComponentInParent<NavMeshAgent>();
		Girl = girlAgent.gameObject;
		girlAgent.enabled = false;
		BoxCollider[] Colliders = Girl.GetComponents<BoxCollider>();
		foreach (BoxCollider c in Colliders)
		{
			c.enabled = false;
		}
		Girl.transform.SetParent(Wrist.transform);
		Girl.transform.localPosition = PosRotSiz[0];
		Girl.transform.localRotation = Quaternion.Euler(PosRotSiz[1]);
	}
}
