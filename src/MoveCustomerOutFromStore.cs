/*
 * While the static isAllowToGetOut flag is set, each frame fires the trolley walk trigger and
 * steers the agent toward the object named "customerPos". Once under one unit away, it enables the
 * target collider, clears the flag and goes idle.
 */
using UnityEngine;

public class MoveCustomerOutFromStore : MonoBehaviour {

    public UnityEngine.NavMeshAgent agent;
    GameObject target;
	public UnityEngine.GameObject targetCollider;
    public Animator animator;

	// Use this for initialization
	void Start () {
		// The flag is static and outlives a scene load, so Start resets it before DropGifts can
		// set it again.
		isAllowToGetOut = false;
		target = GameObject.Find ("customerPos");
	}
	
	// Update is called once per frame
	void Update () {
		if(isAllowToGetOut){
			animator.SetTrigger ("walkWithTrolley");
			GetOutFromStore ();
		}	
	}

	public void GetOutFromStore(){

		agent.SetDestination (target.transform.position);
		if (agent.remainingDistance <1 && agent.remainingDistance >0) {
			targetCollider.gameObject.GetComponent<Collider>().enabled=true;
			isAllowToGetOut = false;
			animator.SetTrigger("idle");
		}
	}

	public void PlayWalkAnim(){
	}

	/// <summary>
	/// Static, so one value is shared by every instance; setting it true moves all customers at
	/// once.
	/// </summary>
	public static bool isAllowToGetOut=false;
}
