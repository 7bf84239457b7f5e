/*
 * On the player's touch, the player camera switches off and the helicopter camera switches on. The
 * player object is hidden, the helicopter sound and object start, and five seconds later the level
 * is reported complete.
 */
using UnityEngine;

public class HeliEscape : MonoBehaviour {
	// Use this for initialization
	public GameObject playerCam;
	public GameObject HeliCam;
	public CameraPathAnimator heli;
	public AudioSource heliSound;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnCollisionEnter(Collision col){
		if (col.gameObject.tag.Equals (Constants.TANK3D_TAG_PLAYER)) {
			playerCam.SetActive(false);
			HeliCam.SetActive(true);
			col.gameObject.SetActive(false);
			HeliFly();
			Invoke("ShowLevelComplete",5f);
		}
	}

	public void HeliFly(){
		
		heliSound.Play ();
		heli.gameObject.SetActive (true);

	}

	public void ShowLevelComplete(){
		// Uses the first HudScript found in the scene when the Invoke fires.
		FindObjectOfType<HudScript> ().lvlComplete ();
	}
}
