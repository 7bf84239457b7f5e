using UnityEngine;

/// <summary>
/// Added to a prisoner by StickManSpawnManager: when the prisoner is hit and shouldReportGuard is
/// set, the living guards whose Cool Down Sensor ENEMY_ID is in guardIDs are alerted and sent to
/// targetCellposition.
/// </summary>
public class GuardAlertbyPrisonerAI : MonoBehaviour {

	public int id;
	public int[] guardIDs;
	public bool shouldReportGuard;
	public Transform targetCellposition;

	public void SetupHitCallBack (HealthController prisoner) {
		prisoner.onHit += ReportToGuards;
	}

	void ReportToGuards (GameObject prisoner) {
		if (!shouldReportGuard) {
			return;
		}
		foreach (CoolDownEnemyScript sensor in FindObjectsOfType<CoolDownEnemyScript>()) {
			if (!sensor.isDead && System.Array.IndexOf(guardIDs, sensor.ENEMY_ID) >= 0) {
				GameObject guard = sensor.transform.parent.gameObject;
				guard.GetComponent<AIController>().AttractEnemy();
				guard.GetComponent<NavMeshAgent>().SetDestination(targetCellposition.position);
			}
		}
	}
}
