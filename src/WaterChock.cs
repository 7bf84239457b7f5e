using UnityEngine;

public class WaterChock : MonoBehaviour {
	public AudioSource waterChockSFX;
	// Use this for initialization
	void Start () {
		
	}
	// Update is called once per frame
	void Update () {
		
	}
	public void PlayWaterSFX(){
		// Repeated hits don't restart a sound that is still playing.
		if(!waterChockSFX.isPlaying){
			
			waterChockSFX.Play ();
		}
	}
}
