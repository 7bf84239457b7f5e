/*
 * When the player touches this object, a timed scene starts. The joystick is jammed, "paintDonkey"
 * plays and MOVE_BUYER is raised for DonkeyBuyer. The donkey is swapped for the zebra at 2 s and
 * the player is released at 6.5 s. From 0.2 s the camera stops following, turns 200 degrees after
 * a 3-second wait, is tweened to the buyer and back, then to the guards and back, and the joystick
 * is freed at the end. Twenty seconds after the start, each AIController found gets runThreshold
 * 30.
 */
using UnityEngine;
using System.Collections;

public class PantDonkey : MonoBehaviour {
	public GameObject donkey;
	public GameObject zebra;
	public GameObject CAM;
	public static bool MOVE_BUYER=false;
	public GameObject CAM_RESET;
	public GameObject CAM_TARGET;
	public GameObject CAM_GUARDS_TARGET;
	Animator playerAnimator;
	Controller3DExample playerController;

	void Start () {
		
		// MOVE_BUYER is static and outlives scene loads, so it is cleared before any touch can
		// raise it.
		MOVE_BUYER = false;
		// These lookups by name replace whatever was assigned in the inspector.
		CAM = GameObject.Find ("CameraPivot");
		CAM_RESET=GameObject.Find("CamReset");
		CAM_TARGET = GameObject.Find("CamTarget");
		CAM_GUARDS_TARGET = GameObject.Find("CamGuardTarget");
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision col){

		if (col.gameObject.tag.Equals (Constants.TANK3D_TAG_PLAYER)) {

			GetComponent<Collider>().enabled=false;
			playerAnimator = col.gameObject.GetComponent<Animator> ();
			playerController = col.gameObject.GetComponent<Controller3DExample> ();
			StartPaintDonkey ();
		}

	}

	public void StartPaintDonkey(){
		
		playerController.JamJoystick = true;
		playerAnimator.SetTrigger ("paintDonkey");
		Invoke("SwapDonkeyAndZebra",2f);
		Invoke("ReleasePlayer",6.5f);
		Invoke ("StartCamEffects",0.2f);
		MOVE_BUYER = true;
        StartCoroutine(AlertAllPoliceMan());
	}

	public void SwapDonkeyAndZebra(){
		zebra.SetActive (true);
		donkey.SetActive (false);
	}
	
	public void ReleasePlayer(){
		playerController.JamJoystick = false;

	}

    public IEnumerator AlertAllPoliceMan()
    {
        yield return new WaitForSeconds(20f);
        // Runs once, so only controllers present 20 seconds after the touch get the higher
        // threshold.
        AIController[] enemiesController = FindObjectsOfType<AIController>();
        int i = 0;
        for (i = 0; i < enemiesController.Length; i++)
        {
            enemiesController[i].runThreshold = 30f;
        }
        yield return null;
    }

	public void StartCamEffects(){
		// Stores the camera's local position in CAM_RESET, whose position both SetCamToPlayer
		// methods later use as the return target.
		CAM_RESET.transform.localPosition = CAM.transform.localPosition;
		CAM.GetComponent<Follow> ().enabled = false;
		StartCoroutine (RotateCam ());
		
	}
	
	public IEnumerator RotateCam(){
		yield return new WaitForSeconds(3f);
		for(int i=0;i<200;i++){
			CAM.transform.Rotate(Vector3.up * 1f);
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForSeconds(1f);
		ShowBuyer ();
	}

	public void ShowBuyer(){
		// The joystick is jammed again here. At 60 fps this runs about 0.2 + 3 + 3.3 + 1 ≈ 7.5 s
		// after the touch, so the player moves freely for roughly a second after ReleasePlayer.
		playerController.JamJoystick = true;
		iTween.MoveTo(CAM.gameObject, iTween.Hash("position", CAM_TARGET.transform.position, "time", 6 ));
		Invoke("SetCamToPlayer",4f) ;
		
	}

	public void ShowGuards(){
		iTween.MoveTo(CAM.gameObject, iTween.Hash("position", CAM_GUARDS_TARGET.transform.position, "time", 6 ));
		Invoke("SetCamToPlayer2",4f) ;
	}
	
	public void SetCamToPlayer(){
		iTween.MoveTo(CAM.gameObject, iTween.Hash("position", CAM_RESET.transform.position, "time", 3));
		// Follow is re-enabled as the 3-second return tween begins, and ShowGuards is queued 7 s
		// later.
		CAM.GetComponent<Follow> ().enabled = true;
		Invoke ("ShowGuards",7f);
		
	}
	
	public void SetCamToPlayer2(){
		iTween.MoveTo(CAM.gameObject, iTween.Hash("position", CAM_RESET.transform.position, "time", 3));
		CAM.GetComponent<Follow> ().enabled = true;
		// This is the end of the camera sequence and the last release of the joystick.
		playerController.JamJoystick = false;
	}

	public IEnumerator RotateCamBackToPlayer(){
		yield return new WaitForSeconds(4f);
		for(int i=0;i<200;i++){
			CAM.transform.Rotate(Vector3.up * 1f);
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForSeconds(1f);
		CAM.GetComponent<Follow> ().enabled = true;
	}

}
