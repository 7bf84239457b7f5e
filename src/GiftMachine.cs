/*
 * When the player enters the trigger, this takes over the player. It turns off manual control,
 * walks them with their navmesh agent to dest and turns them toward it. On arrival it stops the
 * agent and turns off its own box collider so the sequence runs once. It then plays the lever-pull
 * animation and gives control back after 1.6 seconds. Finally it swings the lever and starts the
 * conveyor belt.
 */
using UnityEngine;
using System.Collections;

public class GiftMachine : MonoBehaviour {


	public GameObject face;
	private GameObject Girl;
	private bool isWalkingToDest;
	public GameObject dest;

	private GameObject Player;
	private NavMeshAgent Agent;
	private Animator PlayerAnim;
	public GameObject lever;
	public ConverBeltGift converBelt;

	private Collider playerCollider;
	// Use this for initialization
	void Start () {
		Girl = face;
	}
	
	// Update is called once per frame
	void Update () {

		// isWalkingToDest stays set only until the first arrival, so StopPlayer is started once per
		// approach and not every frame.
		if (Agent && Agent.isActiveAndEnabled && Agent.remainingDistance < 0.2f && isWalkingToDest) {
			// Player, Agent and PlayerAnim are assigned only in OnTriggerEnter; a null Agent ends
			// the check before the other fields are used.
			StartCoroutine (StopPlayer ());
			PlayerAnim.SetFloat ("Translate", 0.2f);
			Player.transform.LookAt (Girl.transform);
		}
	}

	void OnTriggerEnter(Collider other){

		if (other.tag == Constants.TANK3D_TAG_PLAYER) {
			Player = other.gameObject;
			Agent = Player.GetComponent<NavMeshAgent> ();
			PlayerAnim = other.GetComponent<Animator> ();
			PlayerAnim.SetFloat ("Translate", 2.69f);
			isWalkingToDest = true;
			Player.transform.LookAt (dest.transform);
		
			StartCoroutine (turn (dest, 0.2f));

			// The character controller and manual input stay off until MoveLever turns them back
			// on.
			other.GetComponent<CharacterController> ().enabled = false;
			other.GetComponent<Controller3DExample> ().enabled = false;
			Agent.SetDestination(dest.transform.position);
			// Kept so that MoveLever can re-enable the player's components after the animation.
			playerCollider = other;
	
		
		}
	}
	IEnumerator turn(GameObject lookat, float time_){
		float time = 0;
		while (time < time_) {
			// time grows by time_ times deltaTime each frame, so with time_ 0.2 the loop ends
			// after about one second of frames, since the frame times must add up to 1.
			time += time_ * Time.deltaTime;
			Player.transform.rotation = Quaternion.Lerp (Player.transform.rotation, lookat.transform.rotation, time_ * Time.deltaTime);

			yield return new WaitForEndOfFrame ();
		}
	}
	IEnumerator StopPlayer(){
		isWalkingToDest = false;
		Agent.enabled = false;
		// Turning off this trigger means the player entering again does not restart the sequence.
		GetComponent<BoxCollider> ().enabled = false;
		yield return new WaitForSeconds (0.2f);
		Player.GetComponent< AttackAnimationEventReciever > ().PlayerLeverPullAnim ();
		StartCoroutine (MoveLever ());
	}
	IEnumerator MoveLever(){
		yield return new WaitForSeconds (1.6f);
		Player.GetComponent<AttackAnimationEventReciever>().DisableLeverAnim();
		playerCollider.GetComponent<NavMeshAgent> ().enabled = true;
		playerCollider.GetComponent<CharacterController> ().enabled = true;
		playerCollider.GetComponent<Controller3DExample> ().enabled = true;
		// Five frames of LerpAngle toward -70, each using a fraction of deltaTime, move the
		// lever's z angle only part of the way.
		for (int i = 0; i < 5; i++) {
			

			yield return new WaitForEndOfFrame ();
			Vector3 rot = lever.transform.eulerAngles;
			rot = new Vector3 (rot.x, rot.y, Mathf.LerpAngle (rot.z, -70, Time.deltaTime));
			lever.transform.eulerAngles = rot;
		}
		converBelt.StartGiftMachine ();

	}
}
