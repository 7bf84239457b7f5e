/*
 * Starts the background music in Start and sets Constants.isBGPlay when it is not already set.
 */
using UnityEngine;

public class PlayBgMusic : MonoBehaviour {
	
	public AudioSource bgMusic;
	public AudioSource rainSound;

	
	void Start () {
		Methods.playMusic(bgMusic);
		if (!Constants.isBGPlay) {

			Constants.isBGPlay = true;
		
			if (rainSound != null) {
			
				
			}
		}
		
	}
	
	
	void Update () {
		
	}
}
