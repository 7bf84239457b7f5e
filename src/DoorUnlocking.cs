using UnityEngine;

public class DoorUnlocking : MonoBehaviour {

	float distance;
	public GameObject player;
	public GameObject PlayerPartner;
	public AudioSource DoorOpened;
	public TextMesh DoorUnlockedText;
	public TextMesh No_of_key;
	// Use this for initialization
	void Start () {
		// Pulses the object's local scale up to 1.1 and back every half second, looping for as
		// long as the object lives.
		iTween.ScaleTo (gameObject, iTween.Hash ("scale", new Vector3 (1.1f, 1.1f, 1.1f), "time", 0.5f, "islocal", true, "isloop", true, "looptype", iTween.LoopType.pingPong));
	}
	void playSound(AudioClip sound){
		gameObject.GetComponent<AudioSource> ().PlayOneShot(sound); 
	}
	// Update is called once per frame
	void Update () {
		if (No_of_key != null) {
			No_of_key.text = Constants.NoOfKeys.ToString ();
		}
	}

	public void OpenTheDoor(){
		// Once every locked door is open there is none left to measure to.
		GameObject lockedDoor = GameObject.FindGameObjectWithTag ("LockedDoor");
		if (lockedDoor != null)
			distance= Vector3.Distance (lockedDoor.GetComponent<Transform> ().position, player.transform.position);
		// A key is needed. Clearing InDoorCollider first means one key is spent per entry into the
		// door trigger, not per call.
		if (Constants.InDoorCollider && Constants.NoOfKeys > 0) {
			Constants.InDoorCollider = false;
			Constants.NoOfKeys--;
			if (!DoorUnlockedText.gameObject.activeSelf) {
				DoorUnlockedText.gameObject.SetActive (true);
				Invoke ("HideDoorUnlocked", 2.0f);
			}
			DoorOpened.Play ();
			GameObject[] Doors = GameObject.FindGameObjectsWithTag ("LockedDoor");
			foreach (GameObject door in Doors) {
			
				// Every door tagged LockedDoor needs a keyPopup. Only the ones marked Destroyable
				// are hidden.
				if (door.GetComponent<keyPopup> ().Destroyable) {
					door.SetActive (false);
				}
			}
			// Once keys reach zero or below, this unlock control hides itself.
			if (Constants.NoOfKeys <= 0) {
				gameObject.SetActive (false);
			}
			Constants.DoorOpened = true;

			PlayerPartner.GetComponent<NavMeshAgent>().enabled= true;
			PlayerPartner.GetComponent<Civilian>().ismovingPartnerLevel = true;

			// The level 7 escape point is only enabled in riot mode.
			if(Constants.SelectedGameMode == Constants.GAME_MODE.RIOT && Constants.Selected_Level ==7)
				GameObject.FindGameObjectWithTag ("Level7").GetComponent<level7EscapePoint>().EnableEscapePoint();
		}
	}
	void HideDoorUnlocked(){
		DoorUnlockedText.gameObject.SetActive (false);
	}
}
