using UnityEngine;

/// <summary>
/// The player's panda helper. While enabled it is alive (Constants.isPandaAlive: the guards go for
/// it instead of the player); it walks to the nearest living guard and strikes it every
/// attackInterval seconds. HealthController disables it when the panda dies. The panda button
/// brings it (PandaTutorial.isButtonPress).
/// </summary>
public class PandaController : MonoBehaviour {

	public float attackRange = 1.5f;
	public float damage = 10f;
	public float attackInterval = 1f;
	float nextAttack;

	void OnEnable () {
		Constants.isPandaAlive = true;
		PandaTutorial.isButtonPress = true;
	}

	void OnDisable () {
		Constants.isPandaAlive = false;
	}

	void Update () {
		HealthController target = null;
		float nearest = float.MaxValue;
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY)) {
			float distance = Vector3.Distance(transform.position, enemy.transform.position);
			HealthController health = enemy.GetComponent<HealthController>();
			if (health != null && health.health > 0 && distance < nearest) {
				nearest = distance;
				target = health;
			}
		}
		Animator anim = GetComponent<Animator>();
		NavMeshAgent agent = GetComponent<NavMeshAgent>();
		if (target == null || nearest <= attackRange) {
			agent.ResetPath();
			anim.SetFloat("Translate", 0f);
		} else {
			agent.SetDestination(target.transform.position);
			anim.SetFloat("Translate", 1f);
		}
		if (target != null && nearest <= attackRange && Time.time >= nextAttack) {
			nextAttack = Time.time + attackInterval;
			transform.LookAt(target.transform);
			anim.SetTrigger("attack");
			target.getHitWithDamage(damage, 0, true);
		}
	}
}
