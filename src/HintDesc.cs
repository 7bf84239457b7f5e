using UnityEngine;

/// <summary>
/// A hint on the level: when the player reaches an active one, having killed the enemies it asks
/// for, its description pops up for a while and the level's hint count goes up, which moves on
/// the escape scripts that wait for it, or the car-coming level's car (CarMovement). A hint may
/// also start the attack or jump tutorial step.
/// </summary>
public class HintDesc : MonoBehaviour {

	public bool IsAcTive;
	public string desc = "";
	public bool EnemyKillTutorial1, JumpHint;
	public int enemiesNeedtokilled;
	public TextMesh descText;
	public float showTime = 3f;

	void OnTriggerEnter (Collider other) {
		if (!IsAcTive || !other.CompareTag(Constants.TANK3D_TAG_PLAYER) || Constants.enemieskilledinSession < enemiesNeedtokilled) {
			return;
		}
		IsAcTive = false;
		PlayerLevelEndEscape.HINT_COUNT++;
		CarMovement car = FindObjectOfType<CarMovement>();
		if (car != null && Constants.CanCarCome) {
			car.StartCarComing();
		} else if (car != null && Constants.CanCarGo) {
			car.CarGoingStart();
		}
		descText.text = desc;
		descText.gameObject.SetActive(true);
		Invoke("HideDesc", showTime);
		if (EnemyKillTutorial1) {
			FindObjectOfType<tutorialScripts>().EnemyKillTutorial1();
		}
		if (JumpHint) {
			FindObjectOfType<tutorialScripts>().JumpTutorial();
		}
		HintsSerialActivation serial = FindObjectOfType<HintsSerialActivation>();
		if (serial != null && System.Array.IndexOf(serial.Hints, this) == serial.currentHintnumber) {
			serial.currentHintnumber++;
		}
	}

	void HideDesc () {
		descText.gameObject.SetActive(false);
	}
}
