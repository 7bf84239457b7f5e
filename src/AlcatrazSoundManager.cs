using UnityEngine;

public class AlcatrazSoundManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The music is paused rather than stopped, so its position is kept; if no tagged object
		// exists, nothing happens.
		GameObject backgroundMusic = GameObject.FindGameObjectWithTag ("BackGroundMusic");
		if (backgroundMusic) {
			backgroundMusic.GetComponent<AudioSource> ().Pause ();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
