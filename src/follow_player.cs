/*
 * Makes a NavMesh agent follow a target, walking at speed 4 (1 in the main menu) and stopping
 * within 0.8 units. Start waits until the end of the first frame. It then stops its solid
 * colliders from colliding with the player's enabled ones, enables the agent, targets the player
 * if is_follow_player is set, and caches the Animator last. Entering the player's trigger with
 * CollideAndFollow set makes the player the target. Entering smoke starts coughing two seconds
 * later.
 */
using System.Collections;
using UnityEngine;

public class follow_player : MonoBehaviour {

	public NavMeshAgent agent;
	public bool is_follow_player;
	public bool CollideAndFollow;
	
	Animator animator;
	public Transform target;
	public bool isMainMenu=false;

    // Use this for initialization
    IEnumerator Start () {
		
		yield return new WaitForEndOfFrame();
	
	 	Collider [] ownCols=this.GetComponents<Collider>();
		 Collider[] Pcols=GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER).GetComponents<Collider>();
		 foreach(Collider col in Pcols)
		 {
			 foreach(Collider ownCol in ownCols)
			 {
			 	// A pair is skipped if the own collider is a trigger or if either collider is
			 	// disabled at this point.
			 	if(!ownCol.isTrigger && col.enabled && ownCol.enabled)
			 	Physics.IgnoreCollision(col,ownCol);
			 }
		 }
		 agent.enabled=true;
		if(is_follow_player)
		{
			target = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER).transform;
		}
		animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		// animator is set at the end of Start, so nothing moves before Start has finished.
		if(target!=null && animator!=null)
		{
			agent.destination = target.position;
			
			if(agent.remainingDistance<0.8f){
			animator.SetBool("is_walking", false);
			// Speed zero halts the agent but leaves its destination set, so it moves again once
			// the target is farther away.
			agent.speed=0f;
		     }
			 else{
			 	animator.SetBool("is_walking", true);
		     if(isMainMenu){
                agent.speed=1f;
            }
            else{
			    agent.speed=4f;
            }
        }
	  }
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag==Constants.TANK3D_TAG_PLAYER && CollideAndFollow){
			animator.SetTrigger("goToIdle");
			target = other.transform;
		}
		if(other.tag=="Smoke"){
			StartCoroutine(StartCoughing());
		}
	}
	IEnumerator StartCoughing(){
		yield return new WaitForSeconds(2f);
			// The Animator is fetched again here because Start may not have cached it yet.
			animator=GetComponent<Animator>();
			animator.SetTrigger("isCoughing");	
	}
}
