/*
 * Runs a cutscene once PlayerLevelEndEscape.HINT_COUNT equals hintTarget. It deactivates every
 * tagged enemy, zeroes the enemies-in-radius count, hides the player and its camera, activates the
 * cinematic camera and the path, and moves the camera to camTarget with iTween over camPanSpeed
 * seconds. Level complete shows ten seconds later. When the car path animation finishes, the
 * subscribed handler deactivates this object.
 */
using UnityEngine;


public class F9Escape : MonoBehaviour {

	public CameraPathAnimator CarPath;
	public int hintTarget;
	public AudioSource carSFX;
	public AudioSource jetSFX;
	public HudScript hud;
	public GameObject cam;
	public GameObject cineCam;
	public GameObject planBackDoor;
	public GameObject f9Path;
	public GameObject camTarget;
	private bool allowCamPan;
	public float camPanSpeed = 1f;
	public GameObject car;
	public GameObject player;

	private void Start()
	{
		CarPath.AnimationFinishedEvent += new CameraPathAnimator.AnimationFinishedEventHandler (DisableCar);
	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerLevelEndEscape.HINT_COUNT == hintTarget) {
			PlayF9 ();
			Invoke ("ShowLvlComplete", 10f);
			hintTarget = 999;
		}
	}

	private void killAllEnemies()
	{
		GameObject[] enemies = GameObject.FindGameObjectsWithTag (Constants.TANK3D_TAG_ENEMY);
		foreach (GameObject g in enemies) {
			g.SetActive (false);
		}
		Constants.EnemiesInRadius = 0;
	}

	public void PlayF9()
	{
		killAllEnemies ();
		player.SetActive (false);
		cam.SetActive (false);
		cineCam.SetActive (true);
		f9Path.SetActive (true);
		CamPan ();
	}

	public void CamPan()
	{
		iTween.MoveTo (cineCam.gameObject, iTween.Hash ("position", camTarget.transform.localPosition, "time", camPanSpeed));
	}

	public void ShowLvlComplete()
	{
		hud.lvlComplete ();
	}

	public void DisableCar()
	{
		gameObject.SetActive (false);
	}
}
