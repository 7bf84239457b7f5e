/*
 * Runs a level-16 sequence driven by the shared hint counter. Entering the control tower fades to
 * black and teleports the player inside. Stopping the plane plays a short cutscene in which the
 * plane moves forward. Exiting teleports the player back out and alerts every guard. Steps are
 * chained with Invoke delays, and player controls stay disabled through each step until
 * EnableControlsAfterDelay runs.
 */
using UnityEngine;
using UnityEngine.UI;


public class StopPlanFromTakeOff : MonoBehaviour {
	public Controller3DExample playerController;
	public NavMeshAgent playerAgent;
	public Animator playerAnimator;
	public int hintTargetToEnterControlTower;
	public int hintTargetToStopPlan;
	public int hintTargetToExitControlTower;
	public CameraFade camFade;
	public GameObject Plan;
	public GameObject playerObj;
	public GameObject controlTowerEnterTarget;
	public GameObject controlTowerExitTarget;
	public GameObject showPlantakeOffUiWindow;
	public GameObject plan;
	public bool allowPlanToTakeOff;
	public float plantakeOffSpeed;
	public Camera playerCam;
	public GameObject[]buttons;

	// Use this for initialization
	void Start () {
		if (Constants.Selected_Level != 16) {
			gameObject.SetActive (false);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if (PlayerLevelEndEscape.HINT_COUNT == this.hintTargetToEnterControlTower) {
			playerController.DisableControls ();
			FadeInn ();
			Invoke ("PlayerEnterInControlTower", 2f);
			// Each target is set to 999 after it fires, so each step runs only once.
			hintTargetToEnterControlTower = 999;
		}
		if (PlayerLevelEndEscape.HINT_COUNT == this.hintTargetToStopPlan) {
			PlayerStopPlanFromTakeOff ();
			hintTargetToStopPlan = 999;
		}
		if (PlayerLevelEndEscape.HINT_COUNT == hintTargetToExitControlTower) {
			playerController.DisableControls ();
			FadeInn ();
			Invoke ("PlayerExitFromControlTower", 2f);
			AlertGuards ();
			hintTargetToExitControlTower = 999;
		}

		if (allowPlanToTakeOff) {
			plan.transform.Translate (Vector3.forward*plantakeOffSpeed*Time.deltaTime);
		}
	
	}
	public void PlayerEnterInControlTower(){
		// Widens the view range to 1000 while inside the tower; the exit step restores 34.
		playerCam.farClipPlane = 1000f;
		// The agent is off while the transform moves, so it does not hold the player at the old
		// spot.
		playerAgent.enabled = false;
		playerObj.transform.position = controlTowerEnterTarget.transform.position;
		playerAgent.enabled = true;
		Invoke ("FadeOutt", 1f);
		Invoke ("EnableControlsAfterDelay", 1f);
	}
	public void PlayerStopPlanFromTakeOff(){
		playerController.DisableControls ();
		playerAnimator.SetTrigger ("playerStopPlanFromtakeOff");
		Invoke ("ShowPlaneMiniCine", 0.7f);
	}
	public void PlayerExitFromControlTower(){
		playerCam.farClipPlane = 34f;
		playerAgent.enabled = false;
		playerObj.transform.position = controlTowerExitTarget.transform.position;
		playerAgent.enabled = true;
		Invoke ("FadeOutt", 1f);
		Invoke ("EnableControlsAfterDelay", 1f);
	}
	/// <summary>
	/// Shows or hides every on-screen button together.
	/// </summary>
	public void UiOff(bool status){
		foreach (GameObject item in buttons) {
			item.SetActive (status);
		}
	}
	public void EnableControlsAfterDelay(){
		playerController.EnableControls ();
	}
	public void FadeInn(){
		camFade.StartFade (Color.black, 3f);
	}
	public void FadeOutt(){
		camFade.StartFade (Color.clear, 3f);
	}
	public void ShowPlaneMiniCine(){
		UiOff (false);
		plan.SetActive (true);
		// Timeline from the stop hint: the cutscene starts at 0.7 s, movement at 0.8 s, the cancel
		// at 10.7 s, the window hides at 12.7 s and controls return at 13.7 s.
		Invoke ("AllowPlanToTakeOff", 0.1f);
		showPlantakeOffUiWindow.SetActive (true);
		Invoke ("CanclePlanTakeOff", 10f);
	}
	public void DisbalePlaneMiniCine(){
		showPlantakeOffUiWindow.SetActive (false);
		UiOff (true);
		Invoke ("EnableControlsAfterDelay", 1f);
	}
	public void AllowPlanToTakeOff(){
		allowPlanToTakeOff = true;
	}
	public void CanclePlanTakeOff(){
		allowPlanToTakeOff = false;
		playerAnimator.SetTrigger("playerTargetAchieve");
		Invoke ("DisbalePlaneMiniCine", 2f);
	
	}
	/// <summary>
	/// Sets runThreshold to 100 and turns on the chase and alert flags for every AIController
	/// found.
	/// </summary>
	public void AlertGuards(){
		AIController[] all_aiControllers = GameObject.FindObjectsOfType<AIController> ();
		for (int i = 0; i < all_aiControllers.Length; i++) {
			all_aiControllers [i].runThreshold = 100;
			all_aiControllers [i].isNeedToChase = true;
			all_aiControllers [i].isAlert = true;
		}
	}
}
