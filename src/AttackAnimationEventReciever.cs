using UnityEngine;

/// <summary>
/// A fighter's attack, climb and lever actions. On the player, Attack (the attack button) makes
/// attackCollider live for one swing; on an enemy, weapon hurts the player while it attacks.
/// Touching the magic staff takes it; its blows then reach every enemy within magic_range.
/// </summary>
public class AttackAnimationEventReciever : MonoBehaviour {

	public WeaponData weapon;
	public GameObject attackCollider;
	public GameObject FireExtingusher, Hammer;
	public float attackTime = 0.5f;
	public float magic_range;
	public float magicDamage = 50f;

	Animator anim;

	void Awake () {
		anim = GetComponent<Animator>();
	}

	public void Attack () {
		if (!Constants.AttackEnabled || Constants.is_attacking) {
			return;
		}
		Constants.is_attacking = true;
		Constants.isAttackStart = true;
		anim.SetBool("Attacking", true);
		attackCollider.SetActive(true);
		// A sink within reach is taken apart by the blow.
		Controller3DExample controller = GetComponent<Controller3DExample>();
		if (controller != null && controller.is_sink_in_hand) {
			controller.sinktohide.SetActive(false);
			controller.is_sink_in_hand = false;
		}
		if (controller != null && Constants.isMagicStaffEquiped) {
			foreach (HealthController enemy in controller.EnemiesWithin(magic_range)) {
				enemy.getHitWithDamage(magicDamage, 1, true);
			}
		}
		Invoke("AttackEnd", attackTime);
	}

	// The magic move tutorial's staff: taken, it hands the tutorial on.
	void OnTriggerEnter (Collider other) {
		if (other.CompareTag("MagicStaff")) {
			Constants.isMagicStaffEquiped = true;
			other.GetComponentInParent<supermoveintroduction>().pingTutorial = true;
		}
	}

	void AttackEnd () {
		Constants.is_attacking = false;
		Constants.isAttackStart = false;
		anim.SetBool("Attacking", false);
		attackCollider.SetActive(false);
	}

	public void disableWeaponObject () {
		weapon.gameObject.SetActive(false);
	}

	// The climb button at a ladder: grabs it, or lets go when pressed again or when the player
	// climbs down into the ladder's base.
	public void startLadderClimbing () {
		Hang("ClimbLadder");
	}

	public void startClimbing () {
		Hang("ClimbPipe");
	}

	void Hang (string climbBool) {
		Constants.isHangingWithObject = !Constants.isHangingWithObject;
		anim.SetBool(climbBool, Constants.isHangingWithObject);
	}

	public void PlayerLeverPullAnim () {
		anim.SetBool("pullLever", true);
	}

	public void DisableLeverAnim () {
		anim.SetBool("pullLever", false);
	}
}

/// <summary>
/// An enemy's weapon collider: while its wielder's Animator is "Attacking", touching the player
/// takes hitDamage off the player's health, at most once every hitInterval seconds.
/// </summary>
public class WeaponData : MonoBehaviour {

	public float hitDamage = 10f;
	public float hitInterval = 1f;

	Animator wielder;
	float nextHit;

	void Awake () {
		wielder = GetComponentInParent<Animator>();
	}

	void OnTriggerEnter (Collider other) {
		OnTriggerStay(other);
	}

	void OnTriggerStay (Collider other) {
		if (other.CompareTag(Constants.TANK3D_TAG_PLAYER) && wielder.GetBool("Attacking") && Time.time >= nextHit) {
			nextHit = Time.time + hitInterval;
			other.GetComponent<HealthController>().getHitWithDamage(hitDamage, 0, true);
		}
	}
}
