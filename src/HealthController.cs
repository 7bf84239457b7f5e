/*
 * Tracks one character's health and turns each hit into sound, animation, AI and HUD reactions
 * chosen by the object's tag (player, panda, enemy or civilian). Damage comes in through
 * getHitWithDamage, getHitWithDamageCivilians or isInFireDamage. Each path subtracts the damage,
 * clamps health at zero, disables colliders on death and rescales the health bar, then runs the
 * branch for the tag and raises onDeath or onCivilianDeath. Start must run before the first hit
 * because it captures totalHealth, which is both the divisor for the bar and the value ReBirth
 * restores. Timed Invoke callbacks clear the isHitSound, HitCountLock and civilianLock flags, so
 * repeated hits within a short window do not repeat voices or counters.
 */
using UnityEngine;
using System.Collections;
using System;

public class HealthController : MonoBehaviour 
{
	public GameObject deathStars;
	/// <summary>
	/// Cached in Start and read by playHitAnimation, so it is only set once Start has run.
	/// </summary>
	private EnemiesType enemiesType;
	public RemoveSkeletonHead skeletonHead;
	public GameObject objMesh, objShoes, objShoes2, objCloth, batsCloud;
	/// <summary>
	/// When true, death keeps the NavMeshAgent and the named child objects so that ReBirth can turn
	/// them back on; the flag is also passed to both death callbacks.
	/// </summary>
	public bool is_relive_enemy;
	public SkinnedMeshRenderer enemyRenderer;
	public GameObject HolyEffect;
	public Material playerMaterial;
	public Texture PlayerTargetedTexture, CivilianTexture;
	public Material EnemyMaterial;
	public bool isTextureChangingEnemy;
	public superMoveFollow superfollow;
	public bool is_superMoveEnemy;
	public GameObject redHealthBar;
	public bool isWazir;
	/// <summary>
	/// One-shot guard, so the transformation coroutine starts at most once per component.
	/// </summary>
	private bool FirstTimeWazirTransformation = true;
	public BloodSplatterStickMan BloodSplatter;
	private int hits = 0;
	public AudioClip hitSound,DeathSound,attackSound,attackSound2,hitVoice,strangleSound,stabSound;
	/// <summary>
	/// Static, so it is shared by every instance; the stab and strangle sound methods set it.
	/// </summary>
	private static bool isStabbed = false;
	public float health = 100;
	/// <summary>
	/// isInFireDamage picks fireDamage while isInFire is true and continuesDamage otherwise.
	/// </summary>
	public float fireDamage = 100, continuesDamage = 1;
	/// <summary>
	/// Copied from health in Start; used as the denominator of the bar scale and as the value
	/// ReBirth restores.
	/// </summary>
	private float totalHealth;

	public bool canGiveBonus = false;
	public GameObject healthBar;

    /// <summary>
    /// Defaults to an empty lambda, so it can be invoked when nothing has subscribed.
    /// </summary>
    public Action<GameObject,bool> onDeath = (GameObject GO,bool isRebirth) => {};
	
    public Action<GameObject,bool> onCivilianDeath = (GameObject GO,bool isRebirth) => {};
    public Action<GameObject> onHit = (GameObject GO) => {};
	
	public int DeathType;
	/// <summary>
	/// Counts attack flows in which this enemy was hit; a death with exactly one flow shows the
	/// critical-shot reward.
	/// </summary>
	private int hit_count = 0;
	private GameObject HUD, cashCollect;
	/// <summary>
	/// Set on the first hit during an attack and cleared by Update once Constants.is_attacking goes
	/// false. This makes hit_count rise at most once per attack: two hits in one attack leave it at
	/// 1.
	/// </summary>
	private bool is_first_hit_flow = false;
	public bool enemyDie;
	public bool startFire;
	public bool isInFire, isInCircle;
	public GameObject zombieOnFire;
	public bool noEffect;
	public bool freezeMe;
	public AudioSource playerGetHit;
	public ObjectType characterType;
	public Bonus.BonusType dropType;
	public int dropValue;
	public GameObject gun;
	public AudioClip sword_clash, footsteps, snowWalk;
	public AudioSource zombieSoundChange;
	private bool isHitSound;
	/// <summary>
	/// Limits Constants.IsEnemyHit to one call per second for this enemy.
	/// </summary>
	private bool HitCountLock = false;
    public bool isEnemyDead = false;
    /// <summary>
    /// Private and never reset in this class, so onCivilianDeath fires at most once per component.
    /// </summary>
    private bool isCallGiven = false;
    /// <summary>
    /// Set for 1.5 seconds by getHitWithDamageCivilians; while it is set, any further call is
    /// ignored.
    /// </summary>
    private bool civilianLock = false;
    /// <summary>
    /// Percentage added to dropValue on death when the AI's enemyAlert is false, for example 50
    /// becomes 50 + 5 = 55.
    /// </summary>
    public float dropIncPerc = 10f;
    private float TimeToReclaim = 5f;

	public void PlayPlayerGetHitSound()
	{
		playerGetHit.Play();
	}
	/// <summary>
	/// Passes sound as true and goes through getHitWithDamage, so noEffect and freezeMe still block
	/// it.
	/// </summary>
	public void isInFireDamage()
	{
		if (!isInFire) {
			getHitWithDamage (continuesDamage, 0, true);
		}else{
			getHitWithDamage (fireDamage, 0, true);
		}
	}
	
	public float TotalHealth{
		get{
			return this.totalHealth;
		}
	}
    /// <summary>
    /// In the super-move tutorial with its preference already at 1, or the magic-move tutorial with
    /// its preference not at 1, the whole object is deactivated. Otherwise it stays active with its
    /// sight sprite hidden, its NavMeshAgent off and its AIController in tutorial mode.
    /// </summary>
    private void superMoveEnemyCheck()
    {
        if (is_superMoveEnemy)
        {
            if (((Constants.Selected_Level == Constants.superMoveTutorial) && (PreferenceManager.getSuperMovetutorial() == 1)) || ((Constants.Selected_Level == Constants.MagicMoveTutoral) && (PreferenceManager.getMagicMovetutorial() != 1)))
            {

                gameObject.SetActive(false);
            }
            else
            {
                gameObject.transform.FindChild("sightviewSprite").gameObject.SetActive(false);
                gameObject.GetComponent<NavMeshAgent>().enabled = false;
                gameObject.GetComponent<AIController>().is_tutorial = true;
            }
        }
    }
	private void Start()
	{
		
		this.HUD = GameObject.FindGameObjectWithTag ("Hud");
		this.cashCollect = GameObject.FindGameObjectWithTag ("cash");
		this.is_first_hit_flow = false;
		this.hit_count = 0;
		this.totalHealth = health;
		
		if(attackSound2 != null)
		{
			// The integer Range excludes 2, so this is a 50% chance of using the second attack
			// clip.
			if(UnityEngine.Random.Range(0,2) == 0)
			{
				this.attackSound = attackSound2;
			}
		}

        
		enemiesType = GetComponent<EnemiesType>();
	}
	
	private void Update()
	{
		if (Constants.is_attacking == false) {
			// Ends the current hit flow once no attack is running, so the next attack can count
			// again.
			if(is_first_hit_flow == true)
			{
				this.is_first_hit_flow = false;
			}
		}
	}
	private void DelayHitSound()
	{
		isHitSound = false;
		
	}
	
	/// <summary>
	/// Every object tagged as an enemy must have an AIController and an Animator. Attacking enemies
	/// stop waiting and get runThreshold 100; the others play the cry-for-help trigger.
	/// </summary>
	private void alertAllEnemies(){
	
		GameObject[] enemieslist = GameObject.FindGameObjectsWithTag (Constants.TANK3D_TAG_ENEMY);
		
		
		foreach(GameObject enemy in enemieslist){
		
			AIController aiController = enemy.GetComponent<AIController>();
		
			if(aiController.isAttackingEnemy){
				aiController.WaitForAttack = false;
				aiController.runThreshold = 100;
				enemy.GetComponent<Animator>().SetTrigger("GoToIdle");				
			}else{
				enemy.GetComponent<Animator>().SetTrigger("CryForHelp");
			}
		}
		
	}

    private void ControlHitCount()
	{
		HitCountLock = false;
	}

    private void disableCivilianLock(){
        civilianLock = false;
    }
    /// <summary>
    /// Damage path for civilians with a 1.5-second lockout. The lock is taken before the dead
    /// check, so even a hit on a dead civilian starts a new lockout window.
    /// </summary>
    public void getHitWithDamageCivilians(float damage, int deathType, bool sound)
    {
        if (noEffect == false && freezeMe == false && civilianLock == false)
        {
            civilianLock = true;
            Invoke("disableCivilianLock", 1.5f);
            DeathType = deathType;
            if (health <= 0)
            {
                // Hits on a character that is already dead change nothing except DeathType.
                return;
            }
            health -= damage;

            // Colliders are disabled once health reaches zero, a hit landing exactly on 0 included.
            if (health <= 0)
            {
                health = 0;
                if (redHealthBar)
                {
                    redHealthBar.SetActive(false);
                }
                Collider[] cols = gameObject.GetComponents<Collider>();
                for (int i = 0; i < cols.Length; i++)
                {
                    cols[i].enabled = false;
                }
                // GetComponentsInChildren also returns BoxColliders on this object itself, so
                // those are disabled a second time, which has no further effect.
                BoxCollider[] childcols = gameObject.GetComponentsInChildren<BoxCollider>();
                for (int i = 0; i < childcols.Length; i++)
                {
                    childcols[i].enabled = false;
                }
            }

            if (healthBar != null)
            {
                // The bar's x scale is the remaining fraction: with a total of 100 and a 25 hit,
                // 100 → 75 gives 0.75.
                healthBar.transform.localScale = new Vector3(health / this.totalHealth, healthBar.transform.localScale.y, healthBar.transform.localScale.z);
                if (health == 0)
                {
                    // At zero, y and z are set to 0 as well, so the bar collapses completely.
                    healthBar.transform.localScale = new Vector3(health / this.totalHealth, 0, 0);
                    if (redHealthBar)
                    {
                        redHealthBar.SetActive(false);
                    }
                }
            }
            // Only civilian-tagged objects get sounds and animation here; any other tag only loses
            // health and bar scale.
            if (gameObject.CompareTag(Constants.TANK3D_TAG_CIVILIAN))
            {

                gameObject.GetComponent<AudioSource>().Play();
                playSound(hitSound);
                if (health > 0)
                {

                    if (isHitSound == false)
                    {
                        isHitSound = true;
                        playSound(hitVoice);
                        Invoke("DelayHitSound", 0.3f);
                    }

                    StartCoroutine(playHitAnimation());
                }

                if (health <= 0)
                {
                    if (is_relive_enemy == false)
                    {
                        // The agent's offset is zeroed before it is destroyed, so that root motion
                        // can take over the body.
                        gameObject.GetComponent<NavMeshAgent>().baseOffset = 0;

                        Destroy(gameObject.GetComponent<NavMeshAgent>());

                        if (BloodSplatter != null)
                        {
                            BloodSplatter.gameObject.SetActive(true);

                        }

                        gameObject.GetComponentInChildren<Animator>().applyRootMotion = true;
                        
                    }
                    if (isHitSound == false)
                    {
                        isHitSound = true;
                        playSound(hitVoice);
                        Invoke("DelayHitSound", 0.3f);

                    }

                    enemyDie = true;
                    Invoke("PlayEnemyDeathSound", 0.0f);

                    if (!isCallGiven)
                    {
                        isCallGiven = true;
                        // Unlike getHitWithDamage's civilian branch, this path reports through
                        // onCivilianDeath and never raises onDeath.
                        onCivilianDeath(gameObject, is_relive_enemy);
                    }

                }
            }
        }
    }
	/// <summary>
	/// Main damage entry point. The tag branches below are independent checks, and one object
	/// carries one tag, so only one branch runs per hit. The sound argument matters only for the
	/// player, choosing between the hit clip and the scene's Scream source. With noEffect set, no
	/// damage is applied but the AI is still alerted.
	/// </summary>
	public void getHitWithDamage(float damage, int deathType, bool sound)
	{
		

		if (noEffect == false && freezeMe == false ) 
		{
			
			DeathType = deathType;
			if (health <= 0) {
				return;
			}
			
			health -= damage;
			
			if (health <= 0) {
                health = 0;
                if (redHealthBar)
                {
                    redHealthBar.SetActive(false);
                }
                Collider[] cols = gameObject.GetComponents<Collider>();
                for (int i = 0; i < cols.Length; i++)
                {
                    cols[i].enabled = false;
                }
                BoxCollider[] childcols = gameObject.GetComponentsInChildren<BoxCollider>();
                for (int i = 0; i < childcols.Length; i++)
                {
                    childcols[i].enabled = false;
                }

			}

			if(healthBar != null)
			{
				healthBar.transform.localScale = new Vector3(health /this.totalHealth,healthBar.transform.localScale.y, healthBar.transform.localScale.z);
				if(health == 0)
				{
					healthBar.transform.localScale = new Vector3(health /this.totalHealth, 0,0);
                    if (redHealthBar)
                    {
                        redHealthBar.SetActive(false);
                    }
				}
			}
			// Player branch. While alive, GotHits stays true for 0.1 seconds until DisableHit
			// clears it. On death, controls are disabled and the animator gets State 2. The HUD is
			// updated in both cases.
			if (this.gameObject.CompareTag(Constants.TANK3D_TAG_PLAYER)) {
				if (health > 0) {
					if(sound)
					{
					playSound(hitSound);
					}else{
						GameObject scream = GameObject.FindGameObjectWithTag("Scream");
						if(scream != null)
						{  
							if(!scream.GetComponent<AudioSource>().isPlaying)
							{
							scream.GetComponent<AudioSource>().Play();

							}
						}
					}

					gameObject.GetComponentInChildren<Animator>().SetBool("GotHits",true);
					Invoke ("DisableHit", 0.1f);
				}
				else {

				    playSound(hitSound);
					playSound(DeathSound);
				    
					gameObject.GetComponent<Controller3DExample>().DisableControls();
					gameObject.GetComponent<Animator>().SetBool("fire",false);
					gameObject.GetComponentInChildren<Controller3DExample>().isDead = true;
					gameObject.GetComponentInChildren<Animator>().SetBool("Attacking", false);
					gameObject.GetComponentInChildren<Animator>().applyRootMotion = true;
					gameObject.GetComponentInChildren<Animator>().SetInteger("State", 2);
	
				}

				FindObjectOfType<HudScript>().onPlayerHit(health, this.totalHealth);
			}
			if (this.gameObject.CompareTag(Constants.pandaTag))
			{
				if(health > 0)
					gameObject.GetComponent<Animator>().SetTrigger("hitReaction");
				else
				{
					// Clears the shared isPandaAlive flag, then stops the panda's controller and
					// agent before the death trigger plays.
					Constants.isPandaAlive = false;
					GetComponent<PandaController>().enabled = false;
					GetComponent<NavMeshAgent>().enabled = false;
					gameObject.GetComponent<Animator>().SetTrigger("pandaDeath");


				}


			}

			if (this.gameObject.CompareTag(Constants.TANK3D_TAG_ENEMY)) 
			{
				
				if(HitCountLock == false)
				{
					HitCountLock = true;
					// Constants.IsEnemyHit is reached at most once per second however many hits
					// land.
					Constants.IsEnemyHit();
					Invoke("ControlHitCount",1f);
				}
				
				if (Constants.is_attacking == true) {
	
					if (is_first_hit_flow == false) {
					
						is_first_hit_flow = true;
						hit_count++;
					}
				}

				// A scene object named Tutorial with a tutorialScripts component must exist,
				// because every enemy hit dereferences it directly.
				if(GameObject.Find("Tutorial").GetComponent<tutorialScripts>().blackScreen != null)
				{
					GameObject.Find("Tutorial").GetComponent<tutorialScripts>().blackScreen.SetActive(false);
				}

				AIController enemiesController = gameObject.GetComponent<AIController>();
				
				// Only enemies still in their waiting state react here, by alerting everyone,
				// going idle, or crying for help.
				if(enemiesController != null && enemiesController.WaitForAttack){
				
					if(enemiesController.alertAll){
				
						alertAllEnemies();
						
					}else if(enemiesController.isAttackingEnemy){
						
						
						
						enemiesController.runThreshold = 100;
						enemiesController.WaitForAttack = false;
						
						gameObject.GetComponentInChildren<Animator> ().SetTrigger ("GoToIdle");
						
					}else{
						gameObject.GetComponentInChildren<Animator> ().SetTrigger ("CryForHelp");
					}
				}

				// Non-civilian enemies switch to alert and chase; human-fearing animals also stop
				// fleeing and attack.
				if (enemiesController != null && gameObject.GetComponent<EnemiesType>().isCivilian == false) {
				
					enemiesController.isAlert = true;
					enemiesController.isNeedToChase = true;

					if(enemiesController.isHumanFearingAnimal == true)
					{
						enemiesController.isattackedByHuman = true;
						enemiesController.shouldattack = true;
						enemiesController.isRunningAway = false; 
					}
			
				}
			
				gameObject.GetComponent<AudioSource>().Play();
				// The integer Range gives 1 to 3, so one of hit1, hit2 or hit3 is loaded from
				// Resources.
				playSound(Resources.Load<AudioClip>("hit"+UnityEngine.Random.Range(1,4)));
				// For a Wazir at 10 health or less, the one-time transformation replaces the hit
				// reaction. For example, 30 - 25 = 5 starts the transformation but skips onHit and
				// the hit animation. The death block below still runs if health reached 0.
				if(health <= 10 && isWazir && FirstTimeWazirTransformation)
				{
					FirstTimeWazirTransformation = false;
					StartCoroutine(FindObjectOfType<KillBonusManager>().WazirTransformation(gameObject));
				}
				else if (health > 0) {
					
					if (onHit != null) {
						onHit(gameObject);
					}

					if (isHitSound == false) {
						isHitSound = true;
						playSound(hitVoice);
						Invoke("DelayHitSound", 0.3f);
					}
			
					StartCoroutine(playHitAnimation());

				}
				if (health <= 0) {

                    // The minimap item is removed first, so the icon goes away on the same frame
                    // as the death.
                    bl_MiniMapItem item = gameObject.GetComponent<bl_MiniMapItem>();
                    if (item != null)
                    {
                        gameObject.GetComponent<bl_MiniMapItem>().DestroyItem(true);
                    }
                    isEnemyDead = true;
                    if (transform.FindChild("Cool Down Sensor"))
                    {
                        transform.FindChild("Cool Down Sensor").GetComponent<CoolDownEnemyScript>().isDead = true;
                    }
					// Only an enemy inside the player's circle was counted there; clamped so
					// overlapping death calls cannot push the shared counter below zero.
					if (isInCircle)
					{
						Constants.EnemiesInRadius--;
					}
					if (Constants.EnemiesInRadius < 0)
					{
						Constants.EnemiesInRadius = 0;
					}
					isInCircle = false;
					playSound(hitVoice);
					Invoke("DelayHitSound", 0.3f);
					// The death stars appear 1 second after death, through the ShowDeathStars
					// callback.
					Invoke ("ShowDeathStars",1f);

					if (GetComponent<EnemiesType> ().isMummy)
						ExplodeMesh ();
					if (this.isTextureChangingEnemy) {

						ChangeClothesDance ();
						Invoke ("ChangeClothes", 3f);

					}

                    
                    AIController aiController = gameObject.GetComponent<AIController>();

                    if(aiController != null && !aiController.enemyAlert ){
                        // Integer truncation: dropValue 15 at 10% adds (int)1.5 = 1, giving 16.
                        dropValue += ((int)((dropIncPerc * dropValue) / 100));
                    }
					// After 2 seconds, Delay unparents the gun and enables its BoxCollider.
					Invoke ("Delay", 2f);

					if (is_superMoveEnemy) {
						
						superMoveFollow movefollow = gameObject.GetComponent<superMoveFollow>();
						if(movefollow){
							movefollow.alive = false;
						}
					}

					// Enemies that cannot revive lose their NavMeshAgent and weapon here; relive
					// enemies keep the agent, which ReBirth needs.
					if (is_relive_enemy == false) {
						gameObject.GetComponent<NavMeshAgent>().baseOffset = 0;
						
						Destroy(gameObject.GetComponent<NavMeshAgent>());
						
						if (BloodSplatter != null) {
							BloodSplatter.gameObject.SetActive (true);
						}
						gameObject.GetComponentInChildren<Animator>().applyRootMotion = true;
						GetComponent<AttackAnimationEventReciever>().disableWeaponObject();	
                    }
					if (isStabbed) {

					} else {
	
						isStabbed = false;
		
					}
			
					if (isHitSound == false) {
						isHitSound = true;
						playSound (hitVoice);
						Invoke ("DelayHitSound", 0.2f);
				
					}
			
					enemyDie = true;
					Invoke ("PlayEnemyDeathSound", 0.4f);
			
					if (is_relive_enemy == false) {
						// Enemies that cannot revive must have children named Sky001 and
						// tutorialCollider, which are looked up by name.
						gameObject.transform.FindChild("Sky001").gameObject.SetActive(false);	
						gameObject.transform.FindChild("tutorialCollider").gameObject.SetActive(false);	
					}
					if (Constants.Selected_Level == Constants.gunTutorial) {
						Constants.pickGun++;
					}
					// onDeath is invoked right away, not after a delay.
					DelayedDestroy ();
					// The critical-shot reward applies only when the enemy was hit in exactly one
					// attack flow.
					if((hit_count == 1)){
			
						StartCoroutine("displayCriticalShot",0f);
					}

					if(Constants.Selected_Level == Constants.fightTutorialLevel && PreferenceManager.getFighttutorial() != 1) {
						Constants.tutorialIncremental++;	
						
			        }

				}
			}

            // Civilian branch of the general path: unlike getHitWithDamageCivilians, it has no
            // lockout, calls onHit, and reports death through onDeath.
            if (gameObject.CompareTag(Constants.TANK3D_TAG_CIVILIAN))
            {

                gameObject.GetComponent<AudioSource>().Play();
                playSound(hitSound);
                if (health > 0)
                {
                    if (onHit != null)
                    {
                        onHit(gameObject);
                    }
                    if (isHitSound == false)
                    {
                        isHitSound = true;
                        playSound(hitVoice);
                        Invoke("DelayHitSound", 0.3f);
                    }

                    StartCoroutine(playHitAnimation());
                }

                if (health <= 0)
                {
                    if (is_relive_enemy == false)
                    {
                        gameObject.GetComponent<NavMeshAgent>().baseOffset = 0;

                        Destroy(gameObject.GetComponent<NavMeshAgent>());

                        if (BloodSplatter != null)
                        {
                            BloodSplatter.gameObject.SetActive(true);

                        }

                        gameObject.GetComponentInChildren<Animator>().applyRootMotion = true;
                        
                    }
                    if (isHitSound == false)
                    {
                        isHitSound = true;
                        playSound(hitVoice);
                        Invoke("DelayHitSound", 0.3f);

                    }

                    enemyDie = true;
                    Invoke("PlayEnemyDeathSound", 0.0f);

                    DelayedDestroy();
                }
              
            }
		

		} else if (noEffect == true) {
			   // Damage is ignored here, but the AI is alerted the same way as on a real hit.
			   AIController enemiesController = gameObject.GetComponent<AIController>();
				if (enemiesController != null && gameObject.GetComponent<EnemiesType>().isCivilian == false) {
				
					enemiesController.isAlert = true;
					enemiesController.isNeedToChase = true;

					if(enemiesController.isHumanFearingAnimal == true)
					{
						enemiesController.isattackedByHuman = true;
						enemiesController.shouldattack = true;	
						enemiesController.isRunningAway = false; 
					}
			
				}
		}
	}
		
	public void ShowDeathStars()
	{
		if (deathStars != null) {
			
			deathStars.SetActive(true);
		}
	}
	/// <summary>
	/// Sends Explode to this object and its children through BroadcastMessage, then hides objMesh,
	/// so objMesh must be assigned. Vampires also show the bat cloud, spawn bats and hide their
	/// shoes and cloth.
	/// </summary>
	public void ExplodeMesh()
	{
		
		BroadcastMessage ("Explode");
		objMesh.SetActive (false);
		if (GetComponent<EnemiesType> ().isVampire) {

			batsCloud.SetActive (true);
			gameObject.GetComponent<BatsSpawning> ().spawnBats ();
			if ((objShoes != null) && (objShoes2 != null)) {
				objShoes2.SetActive (false);
				objShoes.SetActive (false);
			}
			if (objCloth != null) {
				objCloth.SetActive (false);
			}
			
		}


	}
	public void ChangeClothesDance()
	{
		// Starts the dance on the player's controller and on the CameraPivot's CameraSwitch; a
		// scene object named CameraPivot must exist.
		UnityEngine.Object.FindObjectOfType<Controller3DExample>().ChangeClothDance ();
		
		GameObject.Find("CameraPivot").gameObject.GetComponent<CameraSwitch>().ShowStickManDance();
	}
	/// <summary>
	/// Runs 3 seconds after ChangeClothesDance. The textures are assigned on the Material objects
	/// themselves, so every renderer using those materials changes too.
	/// </summary>
	public void ChangeClothes()
	{
		enemyRenderer.material = this.EnemyMaterial;
		this.EnemyMaterial.mainTexture = this.CivilianTexture;
		this.playerMaterial.mainTexture = PlayerTargetedTexture;
		
		GameObject player = GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_PLAYER);
		if (player != null) {
			Instantiate(HolyEffect,new Vector3(player.transform.position.x,player.transform.position.y + 0.5f,player.transform.position.z),Quaternion.identity);
		}
		
	}

	private void Delay()
	{
		if (gun != null) {
			gun.transform.parent = null;
			gun.GetComponent<BoxCollider> ().enabled = true;
		}
	}
		
	/// <summary>
	/// Plays the critical-shot audio, raises the global counter, shows the HUD banner and spawns a
	/// floating text clone while crediting 10 through onCashPicked. After 2 seconds it destroys the
	/// clone and hides the banner.
	/// </summary>
	IEnumerator displayCriticalShot()
	{
		GameObject.FindGameObjectWithTag ("CriticalShot").GetComponent<AudioSource> ().Play ();
		Constants.critical_shot_count ++;
		HUD.GetComponent<HudScript_old>().CriticalShot.SetActive(true);

		GameObject cash = null;
		if(cashCollect != null)
		{
			cash = Instantiate(cashCollect); //creates a clone
			cash.transform.position = new Vector3(214,5812,0);
			cash.GetComponent<UnityEngine.TextMesh>().text = "Silver 10";
			cash.SetActive(true);
			LeanTween.moveLocalY(cash, 6000, 1f);
		}
		HUD.GetComponent<HudScript_old> ().onCashPicked (10);

		yield return new WaitForSeconds(2);

		HideCashText(cash);
		
		HUD.GetComponent<HudScript_old> ().CriticalShot.SetActive (false);

		
	}

	private void HideCashText(GameObject cash)
	{
		Destroy(cash);
	}
	
	void PlayEnemyDeathSound()
	{
		gameObject.GetComponent<AudioSource>().Stop();
		int rand = UnityEngine.Random.Range(1,4);
		playSound(DeathSound);
	}
	
	void DisableHit()
	{
		gameObject.GetComponentInChildren<Animator>().SetBool("GotHits",false);
	}
	
	/// <summary>
	/// The volume is set on the shared AudioSource and stays in effect for later Play calls, not
	/// only for this clip.
	/// </summary>
	void playSound(AudioClip sound,float vol = 0.9f)
	{
		gameObject.GetComponent<AudioSource>().volume = vol;
		gameObject.GetComponent<AudioSource>().PlayOneShot(sound);
	}


	private void DelayedDestroy()
	{	
		onDeath(gameObject, is_relive_enemy);
	}

	/// <summary>
	/// Non-civilians set hudOverride for 1.12 seconds while the reaction plays. Mummy cloth enemies
	/// first pick reaction 1 or 2, since the integer Range excludes 3.
	/// </summary>
	IEnumerator playHitAnimation()
	{
		if (!gameObject.CompareTag (Constants.TANK3D_TAG_CIVILIAN)) {
		
			
			gameObject.GetComponent<AIController>().hudOverride = true;
			if(enemiesType.MummyClothRemove)
			{
				int reactionNum = UnityEngine.Random.Range(1,3);
				gameObject.GetComponent<Animator>().SetInteger("reactionNum",reactionNum);
				gameObject.GetComponent<Animator>().SetTrigger("GotHit");
				
			}else{
				
				
				gameObject.GetComponent<Animator>().SetTrigger("GotHit");
				
			}
				
		}else{
			gameObject.GetComponent<Animator>().SetTrigger("GotHit");
		}
		try{
			gameObject.GetComponent<Animator>().SetBool("Attacking", false);
			
		}catch(Exception ex){Debug.Log(ex);}
		yield return new WaitForSeconds(1.12f);
		
		if (!gameObject.CompareTag (Constants.TANK3D_TAG_CIVILIAN)) {
			
			gameObject.GetComponent<AIController>().hudOverride = false;
		}
	}
	
	/// <summary>
	/// A shared countdown, so the clash plays on every sixth to thirty-fifth call. For example, a
	/// reset to 5 takes five decrements to reach 0, and the sixth call plays the sound.
	/// </summary>
	public void playSwordClashSound()
	{
		if(Constants.randum_number_sword == 0)
		{
			if(this.sword_clash != null)
			{	
				playSound(this.sword_clash,0.9f);
			}
			Constants.randum_number_sword = UnityEngine.Random.Range(5,35);
		}else{
			Constants.randum_number_sword--;
			
		}
		
	}
	public void playWalkSound()
	{
	}
	public void stopWalkingSound()
	{
	}
	public void playAttackSound()
	{
		playSound(this.attackSound);
	}
	
	public void playStrangledSound()
	{
		isStabbed = true;
		playSound (this.strangleSound);
		StartCoroutine (stopStabSound ());
	}
	public void playStabSound()
	{
		isStabbed = true;
		// StabSound runs 0.1 seconds after the call.
		Invoke ("StabSound", 0.1f);
		
	}
	void StabSound()
	{	
		playSound (this.stabSound);	
		StartCoroutine (stopStabSound ());
	}
	IEnumerator stopStabSound()
	{
		yield return new WaitForSeconds (5);
	}
	
	public enum ObjectType
	{
		ENEMY, 
		FURNITURE,
		PLAYER
	}
	
	/// <summary>
	/// Resets the animator, then waits 2 seconds before re-enabling the colliders, AI and agent, so
	/// the character cannot be hit during that time. Only BoxColliders and the CapsuleCollider on
	/// this object itself are re-enabled. A NavMeshAgent must still exist, which holds only for
	/// relive enemies.
	/// </summary>
	public IEnumerator ReBirth()
	{
		gameObject.GetComponent<Animator>().SetInteger("State",0);
		gameObject.GetComponent<Animator>().SetInteger("DeathType",0);
		GetComponent<Animator>().SetTrigger("rebirth");	
		GetComponent<Animator>().SetTrigger("alive");
		
		yield return new WaitForSeconds(2);	
		
		BoxCollider[] collider = GetComponents<BoxCollider>();
		for(int i=0;i<collider.Length;i++)
		{
			collider[i].enabled = true;
		}
		gameObject.GetComponent<AIController>().enabled = true;
		gameObject.GetComponent<AIController>().isAlert = false;		
		gameObject.GetComponent<CapsuleCollider>().enabled = true;
		if(gameObject.GetComponent<AIController>().lineofsight != null)
		{
			gameObject.GetComponent<AIController>().lineofsight.SetActive(true);
			
		}
				
		gameObject.GetComponent<NavMeshAgent>().enabled = true;
		// Restores health to the starting total, as the bar is reset to full scale.
		this.health = this.totalHealth;	
		if(healthBar != null)
		{
			healthBar.transform.localScale = new Vector3(1,1,1);
		}
		
	}
}
