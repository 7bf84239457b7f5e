/*
 * Runs a one-time tutorial on the level before pandaLevel, gated by a saved preference. It locks
 * the joystick and hides the listed buttons so only the panda button and pointer remain, then
 * polls each frame until the static isButtonPress turns true. After that it restores the controls
 * and saves the preference so the tutorial does not repeat.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PandaTutorial : MonoBehaviour {

	public Controller3DExample playerController;
	public Text tutorialText;
	public GameObject pandaButton;
	public GameObject pandaButtonTutorialHand;
	public List<GameObject> buttonList;
	public GameObject punchButton;
	public static bool isButtonPress = false;
	void Start () 
	{
		

		// Selected_Level is compared with pandaLevel minus one, and a stored value of 0 means the
		// tutorial has not been completed.
		if (Constants.Selected_Level == (Constants.pandaLevel - 1) && PreferenceManager.GetPandaTutorial() == 0) {

			StartCoroutine ( StartTutorial ());

		}

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void UpdateButtonsStatus(bool status){

		// Shows or hides every button in buttonList together.
		foreach (GameObject button in buttonList) {
			Debug.LogError (button.name);

			button.SetActive (status);

		}
	}

	public IEnumerator StartTutorial()
	{

		// Waiting one frame lets other Start methods run before the controls are changed.
		yield return new WaitForEndOfFrame ();
		playerController.JamJoystick = true;
		pandaButton.SetActive( true);
		pandaButtonTutorialHand.SetActive( true);
		UpdateButtonsStatus(false);
		tutorialText.text = "Press button to spawn Panda for help";
		tutorialText.gameObject.SetActive(true);
		// This class only reads isButtonPress, so the loop runs until something else sets it.
		while ( isButtonPress == false) {
			// The punch button is hidden again on every frame, so anything that reactivates it
			// while waiting is overridden.
			punchButton.SetActive (false);
			yield return new WaitForEndOfFrame ();
		}
		tutorialText.text = " ";
		tutorialText.gameObject.SetActive(false);
		playerController.JamJoystick = false;
		pandaButtonTutorialHand.SetActive( false);
		UpdateButtonsStatus(true);
		// Saved only after the press, so leaving the level early shows the tutorial again next
		// time.
		PreferenceManager.SetPandaTutorial();
	}
}
