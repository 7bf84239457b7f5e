/*
 * Tracks deaths of enemies and civilians in a level and turns each one into rewards and a death
 * animation. It subscribes giveBonus or giveCivilianBonus to each HealthController's death events,
 * either for objects found by tag two seconds after start or for objects passed in through
 * addEnemy, TutorialEnemies, SurvialOnDeath and WazirTransformation. On an enemy death, giveBonus
 * updates the kill counters, may spawn a cash, health or time pickup from the dead object's drop
 * settings, logs a design event and starts AnimateDeath. The death coroutines turn off the body's
 * collider, navigation and AI, and put the Animator into its death state. AnimateDeath also drops
 * any carried gift, key, card, gun or uniform. After a delay each coroutine either destroys the
 * object or calls HealthController.ReBirth when the death was flagged as a rebirth.
 */
using UnityEngine;
using System.Collections;

public class KillBonusManager : MonoBehaviour
{
	
	public GameObject gift1;
	public GameObject gift2;
	public GameObject gift3;
	public GameObject key;
	public GameObject card;
	public GameObject Knight;
	public GameObject Cyclone;
	public GameObject HolyEffect;
	public GameObject Gun;
	public GameObject Uniform;
	/// <summary>
	/// Scratch list: Start fills it with tagged enemies, then RegisterCivilians overwrites it with
	/// tagged civilians.
	/// </summary>
	GameObject[] KillObjects;
	public HudScript_old hud;
	
	public GameObject healthBonus;
	public GameObject cashBonus;
	public GameObject TimeBonus;
	public TextMesh killedbar;
	/// <summary>
	/// enemyCount goes up for each registered enemy and down once per giveBonus call; in survival
	/// Start sets it to 10000 instead. enemiesKilled only ever increases and is used in the
	/// analytics event name.
	/// </summary>
	int enemyCount;
	int enemiesKilled;
	
	/// <summary>
	/// Subscribes both enemies without raising enemyCount, unlike addEnemy. Each call adds another
	/// subscription, so passing the same enemy twice runs giveBonus twice per death.
	/// </summary>
	public void TutorialEnemies(GameObject Enemy1,GameObject Enemy2)
	{
		Enemy1.GetComponent<HealthController>().onDeath += giveBonus;
		Enemy2.GetComponent<HealthController>().onDeath += giveBonus;
	}
	
	/// <summary>
	/// For enemies that appear after Start's tag search: counts the enemy and hooks its death to
	/// giveBonus.
	/// </summary>
	public void addEnemy(GameObject enemy)
	{
		enemyCount++;
		enemy.GetComponent<HealthController>().onDeath += giveBonus;
	}
	
	/// <summary>
	/// Runs as a coroutine so the 2.2 second wait lets tagged enemies exist before the search. A
	/// tagged enemy already passed to addEnemy is counted and subscribed a second time here.
	/// </summary>
	IEnumerator Start()
	{
		yield return new WaitForSeconds(2.2f);
		
		KillObjects = GameObject.FindGameObjectsWithTag (Constants.TANK3D_TAG_ENEMY);
		
		foreach(GameObject KillObject in KillObjects)
		{
			// In survival mode tagged enemies are not subscribed here and the count is pinned at
			// 10000. Survival enemies get hooked through SurvialOnDeath. With no tagged enemies
			// the loop body never runs and enemyCount is left as it was.
			if(Constants.SelectedGameMode == Constants.GAME_MODE.SURVIVAL)
			{
				enemyCount= 10000;
			}
			else
			{
				enemyCount ++;
				KillObject.GetComponent<HealthController>().onDeath += giveBonus;
			}
		}
		
		//register civilian deaths as well.
		RegisterCivilians();
		
	
	}
	
	
	
	/// <summary>
	/// Civilians without a HealthController are skipped. The rest feed onCivilianDeath, so their
	/// deaths never touch the enemy counters or drops.
	/// </summary>
	void RegisterCivilians()
	{
		KillObjects = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_CIVILIAN);
		foreach(GameObject go in KillObjects)
		{
			if(go.GetComponent<HealthController>() != null)
			{
				go.GetComponent<HealthController>().onCivilianDeath += giveCivilianBonus;
			}
		}
	}
	
	

	
	/// <summary>
	/// Hooks a survival spawn's death to giveBonus without changing enemyCount.
	/// </summary>
	public void SurvialOnDeath(GameObject go)
	{
		go.GetComponent<HealthController>().onDeath += giveBonus;
	}
	
	void Update()
	{
	}
	
	/// <summary>
	/// A civilian death gives no bonus and only plays the death sequence.
	/// </summary>
	void giveCivilianBonus(GameObject GO, bool isReBirthEnemy)
	{
		StartCoroutine(AnimateCivilianDeath(GO,isReBirthEnemy));
	}
	
	void giveBonus(GameObject GO, bool isReBirthEnemy)
	{
		Constants.enemieskilledinSession++;
		HealthController health = GO.GetComponent<HealthController>();
		// canGiveBonus gates only the pickup spawn; the counters, animation and analytics below
		// still run when it is false.
		if(health.canGiveBonus)
		{
			Vector3 bonusPosition = new Vector3(GO.transform.position.x,GO.transform.position.y,GO.transform.position.z);
			
			
			switch(GO.GetComponent<HealthController>().characterType)
			{
			case HealthController.ObjectType.ENEMY:
				// The enemy's dropType chooses the pickup prefab, and the spawned Bonus gets
				// dropValue. A drop type not listed here spawns nothing.
				switch(health.dropType)
				{
				case Bonus.BonusType.CASH:
					((GameObject)Instantiate(cashBonus, bonusPosition, GO.transform.rotation)).GetComponent<Bonus>().value = health.dropValue;
					break;
					
					
				case Bonus.BonusType.HEALTH:
					((GameObject)Instantiate(healthBonus, bonusPosition, GO.transform.rotation)).GetComponent<Bonus>().value = health.dropValue;
					break;
					
				case Bonus.BonusType.TIME:
					((GameObject)Instantiate(TimeBonus, bonusPosition, GO.transform.rotation)).GetComponent<Bonus>().value = health.dropValue;
					break;
				}
				break;
				
				
			// Furniture pickups keep whatever Bonus value their prefab already has, unlike the
			// enemy case above.
			case HealthController.ObjectType.FURNITURE:
				if(Random.Range(0f, 1f) > 0.5f)
				{
					if(Random.Range(0f, 1f) == 0.6f)
					{
						Instantiate(healthBonus, bonusPosition, GO.transform.rotation);
					}
					if(Random.Range(0f, 1f) == 0.6f)
					{
						Instantiate(TimeBonus, bonusPosition, GO.transform.rotation);
					}
				}
				break;
			}
		}
		
		// StartCoroutine runs AnimateDeath up to its first yield immediately, so the AI and
		// colliders are already off before the counters below change.
		StartCoroutine(AnimateDeath(GO,isReBirthEnemy));
		enemiesKilled++;
		
		if(Constants.SelectedGameMode == Constants.GAME_MODE.SURVIVAL)
			Constants.lastSurvKilled++;
		
		// For example, with Selected_Level 3 and a third kill, the event name ends with
		// "Mission3:Enemy3Killed", prefixed by the mode string.
		SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.Return_Game_Mode()+"Mission"+Constants.Selected_Level+":Enemy"+enemiesKilled+"Killed");
		enemyCount--;
	}
	
	/// <summary>
	/// Rebirth path: death state, then 1 + 3 + 1 seconds before ReBirth, 5 seconds in all. Normal
	/// path: 0.1 + 1 + 3 seconds, about 4.1, before the object is destroyed.
	/// </summary>
	IEnumerator AnimateCivilianDeath(GameObject GO, bool isReBirth = false)
	{

		if(isReBirth)
		{
			GO.GetComponent<CapsuleCollider>().enabled = false;
			
			GO.GetComponent<NavMeshAgent>().enabled = false;
			
			
			GO.GetComponent<Animator>().SetInteger("State", 2);
			GO.GetComponent<Animator>().SetInteger("DeathType", GO.GetComponent<HealthController>().DeathType);
			
			yield return new WaitForSeconds(1);
		}
		
		else
		{
			GO.GetComponent<CapsuleCollider>().enabled = false;
			
			GO.GetComponent<NavMeshAgent>().enabled = false;
			GO.GetComponent<Animator>().SetBool("Attacking", false);
			GO.GetComponent<Animator>().SetInteger("DeathType", GO.GetComponent<HealthController>().DeathType);
			GO.GetComponent<Animator>().SetInteger("State", 2);
			yield return new WaitForSeconds(0.1f);
			int count = 0;
			// Reads DeathCallCount back from the Animator and stores it plus one, so each normal
			// civilian death advances that parameter by one.
			count = GO.GetComponent<Animator>().GetInteger("DeathCallCount");
			count++;
			GO.GetComponent<Animator>().SetInteger("DeathCallCount", count);
			GO.GetComponent<Animator>().applyRootMotion = true;
			yield return new WaitForSeconds(1);
		}
		
		
		
		// Fetched before the wait and used only on the rebirth branch.
		HealthController health = GO.GetComponent<HealthController>();
		
		yield return new WaitForSeconds(3);
		
		if(!isReBirth)
		{
			Destroy(GO);
		}
		
		
		else
		{
			yield return new WaitForSeconds(1);
			StartCoroutine(health.ReBirth());
		}
	}
	
	
	
	/// <summary>
	/// Timeline: 1 second for a rebirth, or 2 seconds for a normal death, then drops, then 5
	/// seconds. After that a rebirth waits 1 more second before ReBirth, a mummy runs
	/// AllowMummyTORun for 3 more seconds, and anything else is destroyed.
	/// </summary>
	IEnumerator AnimateDeath(GameObject GO, bool isReBirth = false)
	{
		
		if(isReBirth)
		{
			GO.GetComponent<AIController>().enabled = false;
			GO.GetComponent<CapsuleCollider>().enabled = false;
			
			if(GO.GetComponent<AIController>().lineofsight != null)
			{
				GO.GetComponent<AIController>().lineofsight.SetActive(false);
			}
			
			GO.GetComponent<NavMeshAgent>().enabled = false;
			
			GO.GetComponent<Animator>().SetInteger("State", 2);
			GO.GetComponent<Animator>().SetInteger("DeathType", GO.GetComponent<HealthController>().DeathType);
			
			yield return new WaitForSeconds(1);
		}
		else
		{
			// Flags the AI as dead and stops its random attack before disabling the component,
			// then hides its line-of-sight object if it has one.
			GO.GetComponent<AIController>().hudOverride = true;
			GO.GetComponent<AIController>().isDead = true;
			GO.GetComponent<AIController>().stopRandomAttack();
			GO.GetComponent<AIController>().enabled = false;
			
			if(GO.GetComponent<AIController>().lineofsight != null)
			{
				GO.GetComponent<AIController>().lineofsight.SetActive(false);
			}
			
			GO.GetComponent<CapsuleCollider>().enabled = false;
			GO.GetComponent<NavMeshAgent>().enabled = false;
			GO.GetComponent<Animator>().SetBool("IsAngry", false);
			GO.GetComponent<Animator>().SetBool("Attacking", false);
			GO.GetComponent<Animator>().SetInteger("State", 2);
			
			
			
			if(GO.GetComponent<EnemiesType>().MummyClothRemove)
			{
				// Random.Range on ints excludes the upper bound, so this yields 1 to 10: values 1
				// to 7 (70%) play the running death through DeathType 3 and the trigger, and 8 to
				// 10 (30%) explode the mesh.
				int randomDeath = Random.Range(1, 11);
				if(randomDeath < 8)
				{
					GO.GetComponent<Collider>().enabled = false;
					GO.GetComponent<Animator>().SetInteger("DeathType", 3);
					GO.GetComponent<Animator>().SetTrigger("mummyDeathRun");	
				}
				else
				{
					GO.GetComponent<Collider>().enabled = false;
					GO.GetComponent<HealthController>().ExplodeMesh();
				}
		
			}
			else if(GO.GetComponent<EnemiesType>().isVampire)
			{
				// Vampires always explode rather than play a death animation.
				GO.GetComponent<Collider>().enabled = false;
				GO.GetComponent<HealthController>().ExplodeMesh();
			}
			else
			{	
				// Other enemies use their own DeathType; skeletons additionally lose their head.
				GO.GetComponent<Animator>().SetInteger("DeathType", GO.GetComponent<HealthController>().DeathType);
				if(GO.GetComponent<EnemiesType>().isSkeleton)
				{
					GO.GetComponent<HealthController>().skeletonHead.RemoveHead();
				}
			}
			
			GO.GetComponent<Animator>().applyRootMotion = true;
			yield return new WaitForSeconds(1);
			
			// After one second a mummy's State and DeathType go back to 0, so the Animator leaves
			// the death state.
			if(GO.GetComponent<EnemiesType>().MummyClothRemove)
			{
				GO.GetComponent<Animator>().SetInteger("State", 0);
				GO.GetComponent<Animator>().SetInteger("DeathType", 0);
			}
			
			
			
			
			// Blood is spilled only on a normal death, one second in.
			GO.GetComponent<bloodSpillScript>().spillBloodHandler();
			
			yield return new WaitForSeconds(1);
		}
		
		
		
		
		HealthController health = GO.GetComponent<HealthController>();
		
		Vector3 bonusPosition = new Vector3(GO.transform.position.x,GO.transform.position.y,GO.transform.position.z);
		// Writes the enemy's drop type and dropValue onto all three gift templates, so whichever
		// gift is cloned below carries them. The templates are shared fields, so these values stay
		// on them for later deaths. Furniture repeats the same random pickup roll as giveBonus.
		switch(GO.GetComponent<HealthController>().characterType)
		{
		case HealthController.ObjectType.ENEMY:
			switch(health.dropType)
			{
			case Bonus.BonusType.CASH:
				gift1.GetComponent<Bonus>().bonusType = Bonus.BonusType.CASH;
				gift1.GetComponent<Bonus>().value = health.dropValue;
				
				gift2.GetComponent<Bonus>().bonusType = Bonus.BonusType.CASH;
				gift2.GetComponent<Bonus>().value = health.dropValue;
				
				gift3.GetComponent<Bonus>().bonusType = Bonus.BonusType.CASH;
				gift3.GetComponent<Bonus>().value = health.dropValue;
				
				break;
				
				
			case Bonus.BonusType.HEALTH:
				gift1.GetComponent<Bonus>().bonusType = Bonus.BonusType.HEALTH;
				gift1.GetComponent<Bonus>().value = health.dropValue;
				
				gift2.GetComponent<Bonus>().bonusType = Bonus.BonusType.HEALTH;
				gift2.GetComponent<Bonus>().value = health.dropValue;
				
				gift3.GetComponent<Bonus>().bonusType = Bonus.BonusType.HEALTH;
				gift3.GetComponent<Bonus>().value = health.dropValue;
				
				break;
				
			case Bonus.BonusType.TIME:
				gift1.GetComponent<Bonus>().bonusType = Bonus.BonusType.TIME;
				gift1.GetComponent<Bonus>().value = health.dropValue;
				
				gift2.GetComponent<Bonus>().bonusType = Bonus.BonusType.TIME;
				gift2.GetComponent<Bonus>().value = health.dropValue;
				
				gift3.GetComponent<Bonus>().bonusType = Bonus.BonusType.TIME;
				gift3.GetComponent<Bonus>().value = health.dropValue;
				break;
			}
			break;
			
			
		case HealthController.ObjectType.FURNITURE:
			if(Random.Range(0f, 1f) > 0.5f)
			{
				if(Random.Range(0f, 1f) == 0.6f)
				{
					Instantiate(healthBonus, bonusPosition, GO.transform.rotation);
				}
				if(Random.Range(0f, 1f) == 0.6f)
				{
					Instantiate(TimeBonus, bonusPosition, GO.transform.rotation);
				}
			}
			break;
		}
		
		// Needs have_gifts and all three templates. Random.Range(0, 3) gives 0, 1 or 2 with equal
		// chance. The chosen template is moved 0.5 units above the body before it is cloned,
		// because Instantiate with no position copies the original's position. A holy effect
		// spawns at the same point.
		if(GO.GetComponent<AIController>().have_gifts && gift1 != null && gift2 != null && gift3 != null)
		{	
			int randomGift = Random.Range(0, 3);
			if(randomGift == 0)
			{
				Instantiate(HolyEffect, new Vector3(GO.transform.position.x, GO.transform.position.y + 0.5f, GO.transform.position.z), Quaternion.identity);
				gift1.transform.position = new Vector3(GO.transform.position.x ,GO.transform.position.y + 0.5f , GO.transform.position.z);
				Instantiate(gift1);
			}
			else if(randomGift == 1)
			{
				Instantiate(HolyEffect, new Vector3(GO.transform.position.x, GO.transform.position.y + 0.5f, GO.transform.position.z), Quaternion.identity);
				gift2.transform.position = new Vector3(GO.transform.position.x ,GO.transform.position.y + 0.5f , GO.transform.position.z);
				Instantiate(gift2);
			}
			else if(randomGift == 2)
			{
				Instantiate(HolyEffect, new Vector3(GO.transform.position.x, GO.transform.position.y + 0.5f, GO.transform.position.z), Quaternion.identity);
				gift3.transform.position = new Vector3(GO.transform.position.x ,GO.transform.position.y + 0.5f , GO.transform.position.z);
				Instantiate(gift3);
			}
		}
		
		// Key, card, gun and uniform are checked independently, so one enemy can drop several of
		// them; each template is moved first for the same reason as the gifts.
		if(GO.GetComponent<AIController>().have_key && key != null)
		{
			key.transform.position = new Vector3(GO.transform.position.x ,GO.transform.position.y + 0.5f , GO.transform.position.z);
			Instantiate(key);
		}
		
		if(GO.GetComponent<AIController>().have_card && card != null)
		{
			card.transform.position = new Vector3(GO.transform.position.x ,GO.transform.position.y + 0.5f , GO.transform.position.z);
			Instantiate(card);
		}
		
		if(GO.GetComponent<AIController>().have_Gun && Gun != null)
		{
			Gun.transform.position = new Vector3(GO.transform.position.x ,GO.transform.position.y + 0.5f , GO.transform.position.z);
			Instantiate(Gun);
		}
		
		if(GO.GetComponent<AIController>().Droping_Uniform && Uniform != null)
		{
			Uniform.transform.position = new Vector3(GO.transform.position.x ,GO.transform.position.y + 0.5f , GO.transform.position.z);
			Instantiate(Uniform);
		}
		
		
		
		
		yield return new WaitForSeconds(5);
		
		if(!isReBirth)
		{
			// Mummies are not destroyed here; AllowMummyTORun removes them 3 seconds later.
			if(GO.GetComponent<EnemiesType>().MummyClothRemove)
			{
				StartCoroutine(AllowMummyTORun(GO));
			}
			else
			{
				Destroy(GO);
			}
			
		}
		
		
		else
		{
			// The same object is revived after one more second instead of being destroyed.
			yield return new WaitForSeconds(1);
			StartCoroutine(health.ReBirth());
		}
	}
	
	
	/// <summary>
	/// Destroys the object after a fixed 3 second delay.
	/// </summary>
	public IEnumerator AllowMummyTORun(GameObject mummyObj)
	{
		yield return new WaitForSeconds(3);
		
		Destroy(mummyObj);
	}
	
	
	
	/// <summary>
	/// Disables the object's collider, AI and navigation and zeroes Translate, then spawns a
	/// cyclone at its pose. After 4 seconds it spawns a holy effect, deactivates the original
	/// without destroying it and spawns a Knight at the same pose. The knight's death goes to
	/// giveBonus, but enemyCount is not raised for it.
	/// </summary>
	public IEnumerator WazirTransformation(GameObject GO)
	{
		GO.GetComponent<Collider>().enabled = false;
		GO.GetComponent<AIController>().enabled = false;
		GO.GetComponent<Animator>().SetFloat("Translate", 0f);
		GO.GetComponent<NavMeshAgent>().enabled = false;
		
		
		GameObject CycloneObj = (GameObject)Instantiate(Cyclone);
		CycloneObj.transform.position = GO.transform.position;
		CycloneObj.transform.rotation = GO.transform.rotation;
		yield return new WaitForSeconds(4);
		GameObject HolyEffectObj = (GameObject)Instantiate(HolyEffect);
		HolyEffectObj.transform.position = GO.transform.position;
		HolyEffectObj.transform.rotation = GO.transform.rotation;
		
		GO.SetActive(false);
		
		GameObject knight = (GameObject)Instantiate(Knight);
		knight.transform.position = GO.transform.position;
		knight.transform.rotation = GO.transform.rotation;
		knight.GetComponent<HealthController>().onDeath += this.giveBonus;
	}
}
