using UnityEngine;
using System.Collections;

public class BatsSpawning : MonoBehaviour {
	public GameObject Bat;
	public BatData[] batsData;
	public int maxBats = 2;

	IEnumerator MoveDownBats(float defaultOffset, float totalTime, float currentOffset, GameObject obj)
	{
		// Offset step per 0.1 s tick; for example 1.2 - 5 over 3 s gives 30 ticks of about -0.127.
		float diff = defaultOffset - currentOffset;
		totalTime *= 10;
		float perIterationDecrease = diff/totalTime;

		while(totalTime>0)
		{
			yield return new WaitForSeconds(0.1f);
			// Offset moves from currentOffset toward defaultOffset as the remaining tick count
			// falls.
			obj.GetComponent<NavMeshAgent>().baseOffset = defaultOffset-totalTime*perIterationDecrease;
			totalTime--;
		}
		// Final offset is set exactly to avoid leftover rounding error.
		obj.GetComponent<NavMeshAgent>().baseOffset = defaultOffset;

		// AI is enabled only after the descent finishes.
		obj.GetComponent<AIController>().enabled = true;

	}
	
	public void BatsDown(float defaultOffset, float totalTime, float currentOffset, GameObject obj)
	{
		StartCoroutine(MoveDownBats(defaultOffset, totalTime, currentOffset, obj));
	}


	void spawnData() {
		// At most maxBats bats spawn, one per spawn point.
		for (int i = 0; i < batsData.Length && i < maxBats; i++) {
			GameObject bd = (GameObject) Instantiate(Bat);
			// The agent is disabled while placing so the move is not clamped to the navmesh
			// position it started on.
			if (bd.GetComponent<NavMeshAgent>().enabled) {
				bd.GetComponent<NavMeshAgent>().enabled = false;
				bd.transform.position = batsData[i].transform.position;
				bd.transform.rotation = batsData[i].transform.rotation;
				bd.GetComponent<NavMeshAgent>().enabled = true;
			} else {
				bd.transform.position = batsData[i].transform.position;
				bd.transform.rotation = batsData[i].transform.rotation;
			}

			// Spawned bats start at ground offset regardless of startingOffset.
			bd.GetComponent<NavMeshAgent>().baseOffset = 0f;
			bd.GetComponent<AttackAnimationEventReciever>().weapon.hitDamage = batsData[i].damage;
			
			HealthController hc = bd.GetComponent<HealthController>();
			hc.health = batsData[i].health;
			hc.dropType = batsData[i].dropType;
			hc.dropValue = batsData[i].dropValue;
			hc.dropIncPerc = batsData[i].dropIncPerc;
			hc.freezeMe = batsData[i].is_freeze_onStart;
			hc.is_relive_enemy = batsData[i].is_relive_enemy;
			hc.is_superMoveEnemy = batsData[i].is_superMove_enemy;
			if (batsData[i].Target_Tag != string.Empty) {
				bd.GetComponent<AIController>().PrimaryTarget_Tag = batsData[i].Target_Tag;
			}

			if (bd.transform.FindChild("Cool Down Sensor")) {
				// Sensor IDs are 1-based, matching spawn order.
				bd.transform.FindChild("Cool Down Sensor").GetComponent<CoolDownEnemyScript>().ENEMY_ID = i + 1;
			}

			bd.GetComponent<AIController>().runThreshold = batsData[i].runThreshold;
			bd.GetComponent<AIController>().have_key = false;
			bd.GetComponent<AIController>().have_gifts = false;
			bd.GetComponent<AIController>().have_card = false;
			bd.GetComponent<AIController>().have_Gun = false;
			bd.GetComponent<AIController>().Droping_Uniform = false;
			bd.GetComponent<AIController>().bullet_damage = batsData[i].damage;
			bd.GetComponent<AIController>().is_firing_enemy = batsData[i].is_firing_enemy;
			bd.GetComponent<AIController>().freezeMe = batsData[i].is_freeze_onStart;

			bd.GetComponent<AIController>().unfreezeTime = batsData[i].unfreezeTime;
			// Every spawned bat is registered with the kill bonus manager, which must exist in the
			// scene.
			FindObjectOfType<KillBonusManager>().addEnemy(bd);

			EnemyDefualtAnimation anim = bd.GetComponent<EnemyDefualtAnimation>();
			// Animation settings are copied only when both the prefab and the data provide them;
			// setAnimation then applies them.
			if (anim != null && batsData[i].AnimationState!=null) {
				anim.AnimationStates = batsData[i].AnimationState.AnimationStates;
				anim.lineOfSight = batsData[i].AnimationState.lineOfSight;
				anim.WaitToAttack = batsData[i].AnimationState.WaitToAttack;
				anim.isInSomestate = batsData[i].AnimationState.isInSomestate;
				anim.isAttackingEnemy = batsData[i].AnimationState.isAttackingEnemy;
				anim.alertAll = batsData[i].AnimationState.alertAll;
				anim.AdjustOffSet = batsData[i].AnimationState.AdjustOffSet;
				anim.OffSet = batsData[i].AnimationState.OffSet;

				anim.setAnimation();
			}
			if (batsData[i].gameObject.GetComponent<PetrolPositions>() != null) {
				Transform[] petrolPoints = batsData[i].gameObject.GetComponent<PetrolPositions>().PetrolPositionsList;
				// Patrol points are replaced only if the data has a non-empty list.
				if (petrolPoints != null && petrolPoints.Length > 0) {
					if (bd.GetComponent<EnemyPetrol>() != null) {
						bd.GetComponent<EnemyPetrol>().points = petrolPoints;
					}
				}
			}
		}
	}

	public void spawnBats() {
		// Spawning runs 3 s after the request.
		Invoke("spawnData", 3f);
	}
}
