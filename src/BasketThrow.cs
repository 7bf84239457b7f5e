/*
 * Lets the player pick up a basket and put it on the principle's head. Entering a "basket" trigger
 * disables that basket's collider, plays the pickup, stores it in Basket, hides the firing
 * controls and sets Constants.isBasketPic. Entering a "principle" trigger works only after that
 * flag is set: it locks controls, plays putBasketOnHead and caches the principle's components.
 * SetBasketOnPrinciple needs Basket, principleBasket and principleAgent from both triggers. It
 * then parents the basket to the principle, walks the principle to principleTarget and, 5 s later,
 * turns the camera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BasketThrow : MonoBehaviour {
	GameObject GuidingArrow;
	public bool isTable;
	public GameObject Basket;
	public GameObject playerHand;
	public GameObject principle;
	private Animator principleAnim;
	public GameObject principleTarget;
	public NavMeshAgent principleAgent;
	public GameObject playerCam;
	public AudioSource trashSFX;

	public GameObject hint;
	private PrincipleBasketOnHead principleBasket;
	private bool keepTurning = true;
	private bool canTurn = true;
	public int hintCount;

	/// <summary>
	/// Finds the player by tag on every call, sets its arrow's local y to y_pos and keeps x and z.
	/// firingJoystick shows or hides both the joystick and the gun switch: 4.89 with false while
	/// carrying, -256 with true afterwards.
	/// </summary>
	void ChangeGuidingArrow(float y_pos, bool firingJoystick){
		GameObject player = GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_PLAYER);
		GuidingArrow = player.GetComponent<StickManEscape> ().ArrowObject;

		if (GuidingArrow != null) {
			Vector3 arrowPos = GuidingArrow.transform.localPosition;
			GuidingArrow.transform.localPosition = new Vector3 (arrowPos.x, y_pos, arrowPos.z);
		}

		if (player) {
			player.GetComponent<StickManEscape> ().firingJoystick.SetActive (firingJoystick);
			player.GetComponent<StickManEscape> ().switchGun.SetActive (firingJoystick);
		}
	}

	void OnTriggerEnter(Collider other){

		if (other.CompareTag ("basket")) {
			other.gameObject.GetComponent<Collider>().enabled=false;	
			transform.LookAt(other.gameObject.transform);
			gameObject.GetComponent<Animator> ().SetTrigger ("basketPickUp");
			Basket = other.gameObject;
			ChangeGuidingArrow (4.89f, false);
			Constants.isBasketPic = true;
			HintOn ();
		}

		// Disabling the principle's collider keeps this branch from running a second time for the
		// same principle.
		if (other.CompareTag ("principle") && Constants.isBasketPic) {
			other.GetComponent<Collider> ().enabled = false;
			GetComponent<Controller3DExample> ().DisableControls ();
			transform.LookAt (other.gameObject.transform);
			transform.LookAt (other.gameObject.transform);
			gameObject.GetComponent<Animator> ().SetTrigger ("default");
			gameObject.GetComponent<Animator> ().SetTrigger ("putBasketOnHead");
			principleBasket = other.gameObject.GetComponent<PrincipleBasketOnHead> ();
			principleAgent = other.gameObject.GetComponent<NavMeshAgent> ();
		}

		// Hint touches count only on the garbage-throw level. The second touch calls HintOff, and
		// later touches pass 2, so the call is not repeated.
		if (other.CompareTag ("Hint") && Constants.Selected_Level == Constants.gerbageThrowLevel) {
			hintCount++;
			if (hintCount == 2) {
				HintOff ();
			}
		}
	}

	/// <summary>
	/// Each frame LerpAngle eases the pivot's yaw toward targetAngle by a fraction Time.deltaTime
	/// of the remaining angle. From yaw 0 to 180 with a delta of 0.02 s, the first frame turns it
	/// 3.6 degrees. The loop stops within one degree, then resets keepTurning so a later call can
	/// turn again.
	/// </summary>
	public IEnumerator RotatePlayerCam(float targetAngle)
	{
		if (canTurn) {
			GameObject cameraPivot = GameObject.FindGameObjectWithTag ("CameraPivot");
			while (keepTurning) {
				Vector3 rot = cameraPivot.transform.eulerAngles;
				rot = new Vector3 (rot.x, Mathf.LerpAngle (rot.y, targetAngle, Time.deltaTime), rot.z);
				cameraPivot.transform.eulerAngles = rot;
				if (cameraPivot.transform.eulerAngles.y >= targetAngle - 1) {
					if (cameraPivot.transform.eulerAngles.y <= targetAngle + 1) {
						keepTurning = false;
					}
				}
				yield return new WaitForEndOfFrame ();
			}
			keepTurning = true;
		}
	}

	public void DelayRoate()
	{
		StartCoroutine (RotatePlayerCam (180));
	}

	public void SetBasketOnPrinciple(){
		Basket.transform.SetParent(principleBasket.parent.transform,true);
		Basket.transform.position = principleBasket.parent.transform.FindChild ("BasketPos").transform.position;
		Basket.transform.localRotation = principleBasket.parent.transform.FindChild ("BasketPos").transform.localRotation;
		GetComponent<Controller3DExample> ().EnableControls ();
		principleAgent.SetDestination (principleTarget.transform.position);
		principleBasket.anim.SetTrigger ("blindWalk");
		StartCoroutine (principleBasket.PlayHelpWithDelay ());
		GameObject[] enemies = GameObject.FindGameObjectsWithTag (Constants.TANK3D_TAG_ENEMY);
		foreach(GameObject enemy in enemies){
			enemy.GetComponent<AIController> ().runThreshold = 20;
		}
		ChangeGuidingArrow (-256, true);

		// Invoke calls DelayRoate by its name after 5 s, which starts the turn toward 180 degrees.
		Invoke ("DelayRoate", 5);
	}
	public void SetBasketPos(){
		Basket.transform.position = playerHand.transform.FindChild ("basketPos").transform.position;
		Basket.transform.localRotation = playerHand.transform.FindChild ("basketPos").transform.localRotation;
	}
	public void PlayerHandStillAnim(){
		gameObject.GetComponent<Animator> ().SetTrigger ("basketOnHead");
		// The basket snaps to the hand's "basketPos" child half a second after the basketOnHead
		// trigger.
		Invoke ("SetBasketPos", 0.5f);
	}
	public void ChangeBasketParent(){
		Basket.transform.SetParent (playerHand.transform,true);
	}
	public void HintOff(){
	}

	public void HintOn(){
	}
		
}
