/*
 * One second after start, shows one tutorial object and hides the other depending on the selected
 * tutorial level. Any other level leaves both unchanged.
 */
using UnityEngine;
using System.Collections;

public class SuperMoveEnemiesManager : MonoBehaviour
{
	public GameObject GunFiringTutorial, SuperMoveTutorial;



	IEnumerator Start ()
	{

		yield return new WaitForSeconds (1f);
		if (Constants.Selected_Level == Constants.MagicMoveTutoral) {
			SuperMoveTutorial.SetActive (true);
			GunFiringTutorial.SetActive (false);

		} else if (Constants.Selected_Level == Constants.superMoveTutorial) {
			SuperMoveTutorial.SetActive (false);
			GunFiringTutorial.SetActive (true);

		}

	}

	void Update ()
	{
	
	}
}
