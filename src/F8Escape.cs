/*
 * Plays an escape cutscene once PlayerLevelEndEscape.HINT_COUNT equals hintTarget. The player and
 * its camera are hidden, the car camera is shown and the car moves right each frame. Half a second
 * later the jet path is activated and the hook starts growing, and level complete shows after ten
 * seconds. When the car touches an object tagged jet, it stops and is parented to the jet so it
 * rides along.
 */
using UnityEngine;
using System.Collections;

public class F8Escape : MonoBehaviour {

	public Transform hookScale;
    public GameObject jet;
	public GameObject player;
	public GameObject playerCam;
	public GameObject CarCam;
	public CameraPathAnimator JetPath;
	public AudioSource carSFX;
	public AudioSource jetSFX;
	public int hintTarget;
	public GameObject carTarget;
	private bool allowCarToMove;
	public float carSpeed = 0.4f;
	// Use this for initialization
	void Start () {
		isCarChild = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerLevelEndEscape.HINT_COUNT == hintTarget) {
			player.SetActive (false);
			playerCam.SetActive (false);
            CarCam.SetActive (true);
            allowCarToMove = true;
			carSFX.Play ();
			Invoke ("LandJet", 0.5f);
			Invoke ("ShowLevelComplete", 10f);
			hintTarget = 999;
		}
        if (allowCarToMove)
        {
            gameObject.transform.Translate (Vector3.right * carSpeed);
   		}
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag.Equals ("jet"))
        {
			Invoke ("LiftCarWithJet", 0.1f);
		}
	}

	public void ShowLevelComplete()
	{
		FindObjectOfType<HudScript> ().lvlComplete ();
	}
	private bool isCarChild;
	public void LiftCarWithJet()
    {
		allowCarToMove = false;
		transform.SetParent (jet.transform, true);
		StartCoroutine (LiftCarUp());
	}

	public void LandJet()
	{
		jetSFX.Play ();

		JetPath.gameObject.SetActive (true);
		StartCoroutine (HookDown());
	}

	IEnumerator HookDown()
	{
		yield return new WaitForSeconds (1f);
		// The hook grows by 0.17 per frame until its y scale passes 10; starting from a scale of
		// 1, this takes 53 frames.
		while (hookScale.localScale.y <= 10) {
			
			yield return new WaitForEndOfFrame();
			Vector3 temp = hookScale.localScale;
			temp.y += 0.17f;
			hookScale.localScale = temp;
		}
	}

	IEnumerator LiftCarUp()
	{
		yield return new WaitForSeconds (2f);
	}
}
