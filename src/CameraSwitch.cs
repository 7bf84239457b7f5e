using UnityEngine;

/// <summary>
/// On "CameraPivot": switches between the follow camera, the first-person camera and the camera
/// that faces the player while it dances in a guard's clothes.
/// </summary>
public class CameraSwitch : MonoBehaviour {

	public GameObject followCamera, firstPersonCamera, danceCamera;
	// The slow switch waits for the player's action to start before going first person.
	public float switchDelay = 1f;
	public float danceTime = 3f;

	public void ShowStickManDance () {
		Show(danceCamera);
		Invoke("ShowFollowCamera", danceTime);
	}

	public void SwitchTo1stPersonView () {
		Invoke("FastSwitchTo1stPerSonView", switchDelay);
	}

	public void FastSwitchTo1stPerSonView () {
		Show(firstPersonCamera);
	}

	void ShowFollowCamera () {
		Show(followCamera);
	}

	void Show (GameObject cam) {
		followCamera.SetActive(cam == followCamera);
		firstPersonCamera.SetActive(cam == firstPersonCamera);
		danceCamera.SetActive(cam == danceCamera);
	}
}
