using UnityEngine;

public class AlcatrazSoundManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The music is paused rather than stopped, so its position is kept; if no tagged object
		// exists, nothing happens.
		GameObject goToFindExplosion = GameObject.FindGameObjectWithTag ("BackGroundMusic");
		if (goToFindExplosion) {
			AudioSource audio = goToFindExplosion.GetComponent<AudioSource> ();
			audio.Pause ();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
