using UnityEngine;

/// <summary>
/// A guard's patrol: PlayerPetrol's walk round the points at movementSpeed, with the sight cone's
/// CallOnTriggerEnter. Once the guard is alerted (AIController never clears that) the patrol ends
/// and AIController moves it.
/// </summary>
public class EnemyPetrol : PlayerPetrol {

	void LateUpdate () {
		if (GetComponent<AIController>().isAlert) {
			enabled = false;
		}
	}
}
