using UnityEngine;

/// <summary>
/// The trigger child "Cool Down Sensor" of a guard: while the player is inside it the guard is in
/// the player's circle (HealthController.isInCircle, counted in Constants.EnemiesInRadius). The
/// spawners number the guards by ENEMY_ID; HealthController sets isDead, after which the guard
/// no longer counts.
/// </summary>
public class CoolDownEnemyScript : MonoBehaviour {

	public int ENEMY_ID;
	public bool isDead;

	void OnTriggerEnter (Collider other) {
		HealthController guard = transform.parent.GetComponent<HealthController>();
		if (!isDead && !guard.isInCircle && other.CompareTag(Constants.TANK3D_TAG_PLAYER)) {
			guard.isInCircle = true;
			Constants.EnemiesInRadius++;
		}
	}

	void OnTriggerExit (Collider other) {
		HealthController guard = transform.parent.GetComponent<HealthController>();
		if (!isDead && guard.isInCircle && other.CompareTag(Constants.TANK3D_TAG_PLAYER)) {
			guard.isInCircle = false;
			Constants.EnemiesInRadius--;
		}
	}
}
