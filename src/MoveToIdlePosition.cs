using UnityEngine;

/// <summary>
/// Enabled (by shoutScript) once a bribed guard's NavMeshAgent is sent to its idle position: when
/// the guard gets there it stops walking, stands idle and this turns itself off.
/// </summary>
public class MoveToIdlePosition : MonoBehaviour {

	void Update () {
		NavMeshAgent agent = GetComponent<NavMeshAgent>();
		if (agent.remainingDistance <= agent.stoppingDistance + 0.1f) {
			GetComponent<Animator>().SetFloat("Translate", 0f);
			enabled = false;
		}
	}
}
