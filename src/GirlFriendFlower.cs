/*
 * Runs the flower level's proposal on the player. On the flower level only, touching a flower
 * disables the flower's collider and plays flowerPickUp. PickFlower attaches flowerObj at
 * flowerPos and starts a fade to black that hides a move to playerRePos. Touching the girlfriend
 * shows hearts, caches her Animator and plays propose. GirlFriendReaction then hides the flower,
 * triggers her reaction, and 1.5 s later raises every enemy's runThreshold to 30.
 */
using UnityEngine;

public class GirlFriendFlower : MonoBehaviour {
	public GameObject flowerObj;
	public GameObject flowerPos;
	public GameObject flowerParent;
	private Animator playerAnim;
	public CameraFade camFade;
	public GameObject playerRePos;
	private NavMeshAgent playerAgent;
	public GameObject playerCam;
	private Animator girlFriendAnim;
	public GameObject heartParticle;
	// Use this for initialization
	void Start () {
		playerAgent = GetComponent<NavMeshAgent> ();
		playerAnim = GetComponent<Animator> ();
	}
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider col){ 
		if (Constants.Selected_Level == Constants.flowerLevel) {
			if (col.gameObject.CompareTag (Constants.flowerTag)) {
				col.GetComponent<Collider> ().enabled = false;
				playerAnim.SetTrigger ("flowerPickUp");
			}
		}

		if(col.gameObject.CompareTag("girlFriend")){
			HeartParticleOn ();
			col.gameObject.GetComponent<Collider> ().enabled = false;
			girlFriendAnim = col.gameObject.GetComponent<Animator> ();
			playerAnim.SetTrigger ("propose");
		}
	}

	public void HeartParticleOn(){
		heartParticle.SetActive (true);
	}
	public void HeartParticleOff(){
		heartParticle.SetActive (false);
	}
	public void PickFlower(){
		flowerObj.transform.SetParent(flowerParent.transform,true);
		flowerObj.transform.position = flowerPos.transform.position;
		flowerObj.transform.localRotation = flowerPos.transform.localRotation;

		Invoke ("FadeIn", 2f);
	}

	/// <summary>
	/// Timed from this call, the fade to black starts at 0 s, the move at 1.8 s while the screen is
	/// dark, and the fade back at 3 s. Timed from PickFlower, these are 2, 3.8 and 5 s.
	/// </summary>
	void FadeIn(){
		camFade.StartFade (Color.black, 3.0f);
		Invoke ("EnterInGirlsHostel", 1.8f);
		Invoke ("FadeOut", 3.0f);
	}

	void FadeOut(){
		camFade.StartFade (Color.clear, 3.0f);
	}

	void EnterInGirlsHostel(){
		Vector3 camRot = playerCam.transform.localEulerAngles;
		camRot.y = 180f;
		playerCam.transform.localEulerAngles = camRot;
		// The agent is off during the move so it can't hold the player at its old navmesh spot.
		// Turning it back on places it at the new position.
		playerAgent.enabled = false;
		transform.position = playerRePos.transform.position;
		transform.localRotation = playerRePos.transform.localRotation;
		playerAgent.enabled = true;
	}
	/// <summary>
	/// Needs girlFriendAnim, which only the girlFriend trigger sets.
	/// </summary>
	public void GirlFriendReaction(){
		flowerObj.SetActive (false);
		girlFriendAnim.SetTrigger ("proposeGirl");
		Invoke ("AlertAllAi", 1.5f);
	}

	public void AlertAllAi(){
		GameObject[] enemies = GameObject.FindGameObjectsWithTag (Constants.TANK3D_TAG_ENEMY);
		foreach(GameObject enemy in enemies){
			enemy.GetComponent<AIController> ().runThreshold = 30;
		}
	}
}
