/*
 * Spawns bat prefabs at BatData spawn points and sets each one up from its point's values. It can
 * also ease a bat's NavMeshAgent height down before switching its AI on. spawnBats starts
 * spawnData three seconds later. spawnData then walks the points in order and registers each
 * configured bat with the scene's KillBonusManager. BatsDown runs MoveDownBats as a coroutine on
 * this component.
 */
using UnityEngine;
using System.Collections;

public class BatsSpawning : MonoBehaviour {
	public GameObject Bat;
	public BatData[] batsData;
	public int maxBats = 2;

	/// <summary>
	/// Moves baseOffset linearly from currentOffset to defaultOffset in 0.1-second steps, so
	/// totalTime is in seconds. For example, current 5, default 1.2 and time 3 give 30 steps that
	/// set 5, about 4.87, and so on down to about 1.33, then a final snap to 1.2.
	/// </summary>
	IEnumerator MoveDownBats(float defaultOffset, float totalTime, float currentOffset, GameObject bat)
	{
		float diff = defaultOffset - currentOffset;
		totalTime *= 10;
		float perIterationDecrease = diff/totalTime;

		// With totalTime zero the loop never runs, so the bat snaps straight to defaultOffset.
		while(totalTime>0)
		{
			yield return new WaitForSeconds(0.1f);
			bat.GetComponent<NavMeshAgent>().baseOffset = defaultOffset-totalTime*perIterationDecrease;
			totalTime--;
		}
		bat.GetComponent<NavMeshAgent>().baseOffset = defaultOffset;

		// The AI is enabled only once the descent has finished.
		bat.GetComponent<AIController>().enabled = true;

	}
	
	public void BatsDown(float defaultOffset, float totalTime, float currentOffset, GameObject bat)
	{
		StartCoroutine(MoveDownBats(defaultOffset, totalTime, currentOffset, bat));
	}


	void spawnData() {
		// At most maxBats bats spawn, one per spawn point.
		for (int i = 0; i < batsData.Length && i < maxBats; i++) {
			GameObject bat = (GameObject) Instantiate(Bat);
			// The agent is switched off while the transform is moved and switched on again
			// afterwards, so it starts at the spawn point rather than being moved while active.
			if (bat.GetComponent<NavMeshAgent>().enabled) {
				bat.GetComponent<NavMeshAgent>().enabled = false;
				bat.transform.position = batsData[i].transform.position;
				bat.transform.rotation = batsData[i].transform.rotation;
				bat.GetComponent<NavMeshAgent>().enabled = true;
			} else {
				bat.transform.position = batsData[i].transform.position;
				bat.transform.rotation = batsData[i].transform.rotation;
			}

			bat.GetComponent<NavMeshAgent>().baseOffset = 0f;
			bat.GetComponent<AttackAnimationEventReciever>().weapon.hitDamage = batsData[i].damage;
			
			HealthController hc = bat.GetComponent<HealthController>();
			hc.health = batsData[i].health;
			hc.dropType = batsData[i].dropType;
			hc.dropValue = batsData[i].dropValue;
			hc.dropIncPerc = batsData[i].dropIncPerc;
			hc.freezeMe = batsData[i].is_freeze_onStart;
			hc.is_relive_enemy = batsData[i].is_relive_enemy;
			hc.is_superMoveEnemy = batsData[i].is_superMove_enemy;
			if (batsData[i].Target_Tag != string.Empty) {
				bat.GetComponent<AIController>().PrimaryTarget_Tag = batsData[i].Target_Tag;
			}

			// Sensor IDs are 1-based spawn indices, so the first point gives ENEMY_ID 1.
			if (bat.transform.FindChild("Cool Down Sensor")) {
				bat.transform.FindChild("Cool Down Sensor").GetComponent<CoolDownEnemyScript>().ENEMY_ID = i + 1;
			}

			bat.GetComponent<AIController>().runThreshold = batsData[i].runThreshold;
			bat.GetComponent<AIController>().have_key = false;
			bat.GetComponent<AIController>().have_gifts = false;
			bat.GetComponent<AIController>().have_card = false;
			bat.GetComponent<AIController>().have_Gun = false;
			bat.GetComponent<AIController>().Droping_Uniform = false;
			bat.GetComponent<AIController>().bullet_damage = batsData[i].damage;
			bat.GetComponent<AIController>().is_firing_enemy = batsData[i].is_firing_enemy;
			bat.GetComponent<AIController>().freezeMe = batsData[i].is_freeze_onStart;

			bat.GetComponent<AIController>().unfreezeTime = batsData[i].unfreezeTime;
			FindObjectOfType<KillBonusManager>().addEnemy(bat);

			EnemyDefualtAnimation anim = bat.GetComponent<EnemyDefualtAnimation>();
			// Animation values are copied only when both the bat and its spawn point carry
			// EnemyDefualtAnimation. setAnimation applies them after every field is set.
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
			// Patrol points are copied only from a non-empty list, and only onto a bat that has
			// EnemyPetrol.
			if (batsData[i].gameObject.GetComponent<PetrolPositions>() != null) {
				Transform[] petrolPoints = batsData[i].gameObject.GetComponent<PetrolPositions>().PetrolPositionsList;
				if (petrolPoints != null && petrolPoints.Length > 0) {
					if (bat.GetComponent<EnemyPetrol>() != null) {
						bat.GetComponent<EnemyPetrol>().points = petrolPoints;
					}
				}
			}
		}
	}

	public void spawnBats() {
		// Each call schedules its own spawn pass.
		Invoke("spawnData", 3f);
	}
}
