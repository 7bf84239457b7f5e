using UnityEngine;

/// <summary>
/// The player's partner: follows the player on its NavMeshAgent in escape levels, or once a door
/// sets it free (ismovingPartnerLevel), and stands still within followDistance.
/// </summary>
public class Civilian : MonoBehaviour {

	public bool isEscapeLevel;
	public bool ismovingPartnerLevel;
	public float followDistance = 1.5f;
	public float speed = 4f;

	void Update () {
		NavMeshAgent agent = GetComponent<NavMeshAgent>();
		if (!(isEscapeLevel || ismovingPartnerLevel) || !agent.enabled) {
			return;
		}
		agent.SetDestination(Methods.getPlayer().transform.position);
		bool walking = agent.remainingDistance > followDistance;
		agent.speed = walking ? speed : 0f;
		// The State values civillanCinematics uses: 0 idle, 1 walking.
		GetComponent<Animator>().SetInteger("State", walking ? 1 : 0);
	}
}
