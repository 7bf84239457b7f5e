using UnityEngine;
using System.Collections;

/// <summary>
/// Drives the donkey buyer through two scripted walks: first to t1 to wave at the player, then on
/// to t2.
/// </summary>
public class DonkeyBuyer : MonoBehaviour {

	public GameObject t1;
	public GameObject t2;
	GameObject buyer;
	UnityEngine.NavMeshAgent buyerAgent;
	Animator buyerAnim;
	int walkStage=0;
	// Use this for initialization
	void Start () {
		if(Constants.Selected_Level==Constants.donkeyLevel){
			// The 2 second delay runs before the buyer is looked up, so Update must not fire
			// MoveTowardTarget before StartBuyyer has set buyerAgent and buyerAnim.
			Invoke ("StartBuyyer",2f);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(PantDonkey.MOVE_BUYER){
			PantDonkey.MOVE_BUYER=false;
			MoveTowardTarget (t1);
		}
	}

	public void MoveTowardTarget(GameObject target){

		buyerAnim.SetBool ("is_walking",true);
		buyerAgent.SetDestination (target.transform.position);
		StartCoroutine (StayIdle ());
	}

	IEnumerator StayIdle(){

		// walkStage moves 0 -> 1 -> 2 and is never reset, so the wave-then-leave sequence plays
		// once per instance; a StayIdle started after the first ends at once.
		if (walkStage != 0) yield break;
		while(walkStage==0){
			yield return new WaitForSeconds (1f);
			// The lower bound skips the zero remainingDistance an agent can report before its path
			// is computed.
			if (buyerAgent.remainingDistance <2f && buyerAgent.remainingDistance >0.1f) {
				buyerAnim.SetBool ("is_walking",false);
				buyer.transform.LookAt (GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_PLAYER).gameObject.transform.position);
				buyerAnim.SetTrigger ("waving");
				walkStage=1;
			}
		}
		yield return new WaitForSeconds (2f);
	
		// This starts a second StayIdle coroutine; it exits at once because walkStage is
		// already 1 there.
		MoveTowardTarget (t2);

		while (walkStage == 1) {
			yield return new WaitForSeconds (1f);
			if (buyerAgent.remainingDistance < 2f && buyerAgent.remainingDistance > 0.1f) {
				buyerAnim.SetBool ("is_walking",false);
				walkStage = 2;
			}
		}
	}

	/// <summary>
	/// Needs exactly one object tagged "donkeyBuyer" in the scene, or the name lookup below throws.
	/// </summary>
	void StartBuyyer(){
		
		buyer = GameObject.FindGameObjectWithTag ("donkeyBuyer");
		Debug.LogError("buyer found "+buyer.name);
		buyerAgent = buyer.GetComponent<UnityEngine.NavMeshAgent> ();
		buyerAnim = buyer.GetComponent<Animator> ();
	}
}
