using UnityEngine;

/// <summary>
/// The player's health as the old cannon template sees it, kept on the player's HealthController.
/// </summary>
public class PlayerScript_old : MonoBehaviour {

	// A player hidden by an escape cinematic is out of the fight as well.
	public bool isPlayerDead () {
		return !gameObject.activeInHierarchy || GetComponent<HealthController>().health <= 0f;
	}

	public void setDamage (int damage) {
		GetComponent<HealthController>().getHitWithDamage(damage, 0, true);
	}
}
