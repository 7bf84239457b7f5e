using UnityEngine;

/// <summary>
/// Plays door sounds on contact, with no restart while a clip is still playing.
/// </summary>
public class PlayDoorSound : MonoBehaviour {
	public AudioSource steelDoor;
	public AudioSource doorSound;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnCollisionEnter(Collision col){
		if(col.gameObject.CompareTag("door") || col.gameObject.CompareTag("LockedDoor")){
			if(!doorSound.isPlaying){
				doorSound.Play();
			}
		}
		
		if(col.gameObject.CompareTag("steelDoor")){
			if(!steelDoor.isPlaying){
                steelDoor.Play();
			}
		}
	}
}
