/*
 * When PlayerLevelEndEscape.HINT_COUNT reaches hintTarget, this switches to the cinematic camera,
 * activates the plane path, plays its sound and shows level complete thirteen seconds later.
 */
using UnityEngine;


public class HighJackPlan : MonoBehaviour {

	public int hintTarget;
	public GameObject player;
	public GameObject playerCam;
	public GameObject planPath;
	public HudScript hud;
	public GameObject cineCam;
	public AudioSource planSFX;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerLevelEndEscape.HINT_COUNT == hintTarget) {
			PlanTakeOff ();
			// Reassigning hintTarget keeps the takeoff from repeating on later frames.
			hintTarget = 999;
		}
	}

	public void PlanTakeOff()
	{
		playerCam.SetActive (false);
		cineCam.SetActive (true);
		planPath.SetActive (true);
		planSFX.Play ();
		Invoke ("ShowLevelComplete", 13f);
	}

	public void ShowLevelComplete()
	{
		hud.lvlComplete ();
	}
}
