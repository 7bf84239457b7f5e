/*
 * Drives one enemy's behaviour. Start waits a second, copies tuning from enemyType, finds the
 * target by tag, restarts the NavMeshAgent and launches three looping coroutines. FixedUpdateDelay
 * runs every half second: it measures the distance to the player, or to the panda while
 * Constants.isPandaAlive is set, and raycasts toward that target. When the ray meets a
 * player-tagged object, or for non-firing enemies a panda-tagged one, it sets isAlert and
 * isNeedToChase; human-fearing animals flee through runAway instead. UpdateDelay, also on a
 * half-second cadence, calls OldEnemyBehaviour once isNeedToChase is set; that call picks speed,
 * turns, chooses attack, dodge or stop, and schedules startNav. RandomAttack fires attack triggers
 * at random intervals while isAttacking holds. freeze, TurnToStatue and Unfreeze switch the
 * animator, agent and sight cone together, sharing freezeMe and is_freezeLock.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using Particle;

public class AIController : MonoBehaviour
{
    /// <summary>
    /// Selects the attack trigger RandomAttack fires. Animal also lets lockMovement block startNav,
    /// and Grinch stops the agent for the length of each attack wait.
    /// </summary>
    public enum animationType
    {
        fire,
        sword,
        stoneAge,
        Spear,
        rod,
        Animal,
        Grinch
    }

    /// <summary>
    /// Tag of the current chase target. Start sets it to PrimaryTarget_Tag, and resetTarget
    /// switches it to whichever of the player tag and PrimaryTarget_Tag belongs to the closer
    /// object.
    /// </summary>
    public string Target_Tag = Constants.TANK3D_TAG_PLAYER;
	public string PrimaryTarget_Tag = Constants.TANK3D_TAG_PLAYER;
	/// <summary>
	/// Last measured distance to the target, which is the panda while it is alive.
	/// OldEnemyBehaviour, FixedUpdateDelay and RayCastToAllSide all overwrite it. The starting 100
	/// lies above the default thresholds until the first measurement.
	/// </summary>
	private float DistanceFromPlayer = 100.0f;
	 
    public float oldAnimatorSpeed = 1.0f;
    public float Acceleration = 8;    
    public bool isAttackingEnemy = true;
    public FireController fireController;
    /// <summary>
    /// Pitch applied only around the holdSound one-shot in the firing-enemy branch; the earlier
    /// pitch is put back straight after the call.
    /// </summary>
    public float hold_pitch = 2.0f;
    public ZombiesSoundChange enemyVocal;
    public bool enemyAlert;
    /// <summary>
    /// Seconds freeze waits before Invoke calls Unfreeze; when Constants.Selected_Level is 40, no
    /// timed Unfreeze is scheduled.
    /// </summary>
    public float unfreezeTime=7;
    public bool isAlertEnemies;
    public float ActivateAfter { get; set; }
    /// <summary>
    /// Maximum length of every sight raycast. With the default 1.0, only colliders within one unit
    /// of RayCastPositions[0] can be hit, unless shouldattack bypasses the ray.
    /// </summary>
    public float RaycastSightDistance=1.0f;
    public float AttackThreshold = 2.0f;
    /// <summary>
    /// At or below this distance OldEnemyBehaviour turns the enemy alert. Below it, while
    /// Constants.sneakMode isn't 1, FixedUpdateDelay also runs its sight raycast.
    /// </summary>
    public float runThreshold = 4.0f;

    
    public float movementThreshold = 1.0f;

    public GameObject freezeParticle;

    public EnemiesType enemyType;

    /// <summary>
    /// When true, an alerted enemy outside AttackThreshold starts InSight, which reports a hit to
    /// the HUD. It then doesn't stop attacking.
    /// </summary>
    public bool OnPlayerDetectedLevelFail = false;
    public Transform KillPosition;
    public Transform TVposition;
    public bool isHumanFearingAnimal = false;

    NavMeshAgent agent;
    Vector3 defaultLocation;
    /// <summary>
    /// Position at the previous tick. The distance moved since then feeds the "Translate" animator
    /// float in OldEnemyBehaviour and MoveToTv.
    /// </summary>
    Vector3 prevLocation;
    public Animator Anim;
    private GameObject player;
    /// <summary>
    /// Cached panda, looked up by tag while Constants.isPandaAlive is set. While that flag holds,
    /// it replaces player for distance, facing and navigation.
    /// </summary>
    GameObject panda;

	public bool is_prisoner = false;
    public bool have_gifts = false;
    public bool have_key = false;
    public bool have_card = false;
    public bool have_Gun = false;
    public bool is_firing_enemy = false;
    public bool Droping_Uniform = false;

    public bool hudOverride = false;
    public bool isDead = false;
    public bool isEnabled = false;

    public animationType type;

    public bool SmartEnemy = false;
    public float SneakThreshHold = 16f;    
    public bool isNeedToChase = false;

    /// <summary>
    /// Only element 0 is read, as the origin of every sight raycast, so the array needs at least
    /// one entry.
    /// </summary>
    public GameObject[] RayCastPositions;

    /// <summary>
    /// MovetoTVposition sets both casual flags. UpdateDelay then runs MoveToTv once and clears
    /// casual_mode_initiated, so each request yields a single step. casual_mode stays true until
    /// casual_mode_off.
    /// </summary>
    bool casual_mode = false;
    public bool isAlert = false;
    EnemyPetrol enemyPetrolController;
    private bool casual_mode_initiated = false;
    EnemyShooting enemy_shoot;
    EnemyGunFire enemy_gun_fire;
    /// <summary>
    /// UpdateScale maps a sight distance from minimumDistance to 14.5 linearly onto a sight-cone
    /// height from 0.005 to 1.
    /// </summary>
    private float maximumDistance = 14.5f;
    private float minimumDistanceScale = 0.005f;
    private float maximumDistanceScale = 1.0f;

    public float bullet_damage;

	public float shambleSpeed = 3.5f;

    private bool canDodge = true;
    public bool is_tutorial = false;
    public AudioClip holdSound;
    private AudioSource audio;
    /// <summary>
    /// Once set, this enemy never plays holdSound again. The shared Constants.enemySound flag
    /// blocks every enemy for two seconds, until soundDelay clears it.
    /// </summary>
    private bool onceplayed;
    public bool freezeMe = false;
    public bool is_superMoveEnemy = false;
    public GameObject bloodSpill;
    private float timer;
    public GameObject runawayDest;
    /// <summary>
    /// Set by lockMovement for Animal enemies only; while true, startNav leaves the destination and
    /// acceleration alone.
    /// </summary>
    private bool lockEnemyMovement = false;
    /// <summary>
    /// Makes a second freeze or TurnToStatue call do nothing while frozen; only Unfreeze clears it.
    /// </summary>
    private bool is_freezeLock = false;
    public bool isattackedByHuman = false;
    public bool isRunningAway = false;
    public bool shouldattack = false;
    public bool WaitForAttack = false;
    public bool alertAll = false;
    /// <summary>
    /// Ensures CoolDown.TempUp_fn runs at most once for this enemy.
    /// </summary>
    private bool isCoolDownTriggered = false;
    /// <summary>
    /// These counters make FindAndRaycastToPlayerSide and RayCastToAllSide cast only on every
    /// second call.
    /// </summary>
    private int rayCastInterval;
    private int forwardRayCastInterval;
    public GameObject lineofsight;
    /// <summary>
    /// Left at its default of 0, so UpdateScale divides by the full 14.5.
    /// </summary>
    private float minimumDistance;
    /// <summary>
    /// Tick counter shared by OldEnemyBehaviour and MoveToTv; their modulo checks see calls from
    /// both.
    /// </summary>
    private int interval;
    public bool isAttacking;
    private int attackID;
    /// <summary>
    /// Handle kept so stopRandomAttack can end the loop; Start is the only place it is launched.
    /// </summary>
    private Coroutine randomAttackRoutine;

    // Use this for initialization
    IEnumerator Start()
    {
        // Everything below runs one second after the object starts. Until then, the enemyType
        // values and the agent settings aren't applied.
        yield return new WaitForSeconds(1);
        Acceleration = enemyType.Acceleration;
        shambleSpeed = enemyType.Shamble;
        AttackThreshold = enemyType.AttackThreshHold;

        if (enemyType.isScientist)
        {
            GetComponent<Animator>().SetFloat("isSkeleton", 1);
        }

        if(enemyType.is_firing)
        {
            is_firing_enemy = true;
        }
        Target_Tag = PrimaryTarget_Tag;
        player = GameObject.FindGameObjectWithTag(Target_Tag);

        agent = this.gameObject.GetComponent<NavMeshAgent>();

        agent.stoppingDistance = enemyType.NavAgentStoppingDistance;

        isHumanFearingAnimal = enemyType.isHumanFearingAnimal;
        
        defaultLocation = this.gameObject.transform.position;
        prevLocation = defaultLocation;
        // The agent is switched off and back on after one physics step. EnemyPetrol is enabled
        // only once the agent is running again.
        agent.enabled = false;
        enemyPetrolController = this.GetComponent<EnemyPetrol>();
        yield return new WaitForFixedUpdate();
        agent.enabled = true;
        enemyPetrolController.enabled = true;

        randomAttackRoutine = StartCoroutine(RandomAttack());
        Constants.enemySound = false;
        // On any of the three tutorial levels whose preference flag isn't yet 1, the enemy hides
        // its sight cone. Through is_tutorial, it can still turn alert but never sets
        // isNeedToChase from sight.
        if ((Constants.Selected_Level == Constants.fightTutorialLevel && PreferenceManager.getFighttutorial() != 1)
            || (Constants.Selected_Level == Constants.superMoveTutorial && PreferenceManager.getSuperMovetutorial()!=1)
            || (Constants.Selected_Level == Constants.MagicMoveTutoral && PreferenceManager.getMagicMovetutorial() != 1))
        {
            is_tutorial = true;
            lineofsight.SetActive(false);
        }

        audio = this.gameObject.GetComponent<AudioSource>();

        // Both polling loops start only here, after the agent, the patrol and the audio source are
        // in place.
        StartCoroutine(FixedUpdateDelay());
        StartCoroutine(UpdateDelay());

        if(UnityEngine.Random.Range(0, 1f) > 0.6f)
        {
            StartBloodSpill();
        }
    }

    public void StopEnemy()
    {
        Anim.SetFloat("Translate", 0);
    }

    void StartBloodSpill()
    {
    }

    /// <summary>
    /// Targets whichever is nearer: the player-tagged object or the PrimaryTarget_Tag object, which
    /// counts as 10,000,000 away when absent. For example, a player 6 units away beats a primary
    /// target 9 away. A tie goes to the primary target. Any exception, such as no player-tagged
    /// object, is logged and leaves the target unchanged.
    /// </summary>
    void resetTarget()
    {
        try
        {        
            GameObject formerTarget = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);
            float playerDistance = Vector3.Distance(this.gameObject.transform.position, formerTarget.transform.position);
            GameObject newTarget = GameObject.FindGameObjectWithTag(PrimaryTarget_Tag);
            float primaryTargetDistance = 10000000;
            if(newTarget)
            {
                primaryTargetDistance = Vector3.Distance(this.gameObject.transform.position, newTarget.transform.position);
            }
            if (playerDistance < primaryTargetDistance)
            {
                Target_Tag = Constants.TANK3D_TAG_PLAYER;
                player = formerTarget;
            }
            else if (newTarget)
            {
                Target_Tag = PrimaryTarget_Tag;
                player = GameObject.FindGameObjectWithTag(Target_Tag);
            }
        }
        catch (System.Exception e){
            Debug.Log(e);
        }
    }


    IEnumerator UpdateDelay()
    {
        // The panda is looked up only once here; FixedUpdateDelay keeps retrying it every half
        // second.
        if (panda == null && Constants.isPandaAlive)
        {
            panda = GameObject.FindGameObjectWithTag(Constants.pandaTag);
        }
        while (true)
        {
            if (PreferenceManager.getFighttutorial() == 0 && Constants.Selected_Level == Constants.fightTutorialLevel)
            {
                if (tutorialScripts.guardRunTowardsPlayer)
                {
                }
            }

            if (!freezeMe)
            {
                // Until ActivateAfter seconds have built up, each pass adds one frame's deltaTime
                // and goes round again, so the guard stays idle for ActivateAfter seconds.
                if (timer <= ActivateAfter)
                {
                    timer += Time.deltaTime;
                    yield return null;
                    continue;
                }

                // isEnabled starts false, so until it becomes true this loop only idles after the
                // activation delay.
                if (!hudOverride && isEnabled)
                {
                    // resetTarget runs only when the primary target differs from the player, so
                    // enemies that hunt another tag can switch to a closer player.
                    if (PrimaryTarget_Tag != Constants.TANK3D_TAG_PLAYER)
                    {
                        resetTarget();
                    }
                    if (isNeedToChase)
                    {
                        OldEnemyBehaviour();
                    }

                    if (casual_mode && casual_mode_initiated)
                    {
                        MoveToTv();
                        casual_mode_initiated = false;
                    }
                }
            }

            // After activation the loop ticks every half second, yet OldEnemyBehaviour's Slerp
            // uses one frame's deltaTime. At 60 fps that is about 0.0167 × 2 ≈ 0.033, so each tick
            // turns roughly 3% of the remaining angle.
            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// Takes one step toward TVposition. It switches to sneak mode at speed 1, sets the agent
    /// destination and turns part of the way to face the TV. It writes the distance moved since the
    /// last tick to "Translate" only when the shared interval counter is a multiple of 10.
    /// </summary>
    void MoveToTv()
    {        
        float movement = Vector3.Distance(this.gameObject.transform.position, prevLocation);
        prevLocation = this.gameObject.transform.position;
        Anim.SetBool("SneakMode", true);
        agent.speed = 1;        
        

        if (agent && agent.enabled)
        {
            agent.SetDestination(TVposition.position);
        }

        float AnimationTime = 2;

        Quaternion lookRotation = Quaternion.LookRotation(TVposition.position - this.gameObject.transform.position);
        this.gameObject.transform.rotation = Quaternion.Slerp(this.gameObject.transform.rotation, lookRotation, Time.deltaTime * AnimationTime);
        if (interval % 10 == 0)
        {
            Anim.SetFloat("Translate", movement);
        }

        interval++;
    }

    /// <summary>
    /// Flees to destObj for 4 to 7 rounds, because the integer Range excludes 8. Each round
    /// re-sends the destination twice, half a second apart, so the whole flight lasts about 4.5 to
    /// 7.5 seconds including the first wait. It then clears isRunningAway, zeroes "Translate",
    /// toggles the agent and destroys the temporary destination.
    /// </summary>
    IEnumerator remainingDist(GameObject destObj)
    {
        int time = 1;
        time = UnityEngine.Random.Range(4, 8);
        yield return new WaitForSeconds(0.5f);
        // Measured once before the loop, so every "Translate" write during the flight uses the
        // starting distance.
        float movement = Vector3.Distance(this.gameObject.transform.position, destObj.transform.position);

        while(time > 0)
        {
            if (agent && agent.enabled)
            {
                Anim.SetFloat("Translate", movement);

                agent.SetDestination(destObj.transform.position);
            }

            yield return new WaitForSeconds(0.5f);

            if (agent && agent.enabled)
            {
                Anim.SetFloat("Translate", movement);

                agent.SetDestination(destObj.transform.position);
            }
            yield return new WaitForSeconds(0.5f);

            time--;
        }

        isRunningAway = false;
        Anim.SetFloat("Translate", 0);
        agent.enabled = false;
        agent.enabled = true;

        Destroy(destObj);
    }

    /// <summary>
    /// Spawns an unparented copy of runawayDest at the template's world position, giving the flight
    /// a fixed target. remainingDist destroys the copy when the flight ends.
    /// </summary>
    public void runAway()
    {
        GameObject tempDest = Instantiate(runawayDest) as GameObject;
        tempDest.transform.parent = null;
        tempDest.transform.position = runawayDest.transform.position;

        StartCoroutine(remainingDist(tempDest));
    }

    /// <summary>
    /// One chase tick. It measures the distance to the target, picks sneak or shamble speed, sends
    /// non-alert idle enemies home, and turns alert ones toward the target. Every fifth tick it
    /// decides to attack, dodge or stop. Exceptions, such as a panda not found yet, end the tick
    /// silently.
    /// </summary>
    void OldEnemyBehaviour()
    {
        try
        {
            if (!Constants.isPandaAlive)
            {
                DistanceFromPlayer = Vector3.Distance(this.gameObject.transform.position, player.transform.position);
            }
            else
            {
                DistanceFromPlayer = Vector3.Distance(this.gameObject.transform.position, panda.transform.position);
            }
            float movement = Vector3.Distance(this.gameObject.transform.position, prevLocation);
            prevLocation = this.gameObject.transform.position;

            // Example with the default SneakThreshHold of 16: a target 20 away gives shambleSpeed
            // with full Acceleration. At 10 away, the enemy sneaks at 0.5.
            if (DistanceFromPlayer > SneakThreshHold)
            {
                if (agent != null)
                {
                    Anim.SetBool("SneakMode", false);

                    agent.acceleration = Acceleration;

                    agent.speed = shambleSpeed;
                }
            }
            else
            {
                Anim.SetBool("SneakMode", true);

                agent.speed = 0.5f;
            }

            // Only enemies with no patrol points that aren't alert walk back to defaultLocation
            // when the target is farther than runThreshold.
            if (DistanceFromPlayer > runThreshold && !isAlert && GetComponent<EnemyPetrol>().points.Length==0)
            {
                // Stop Attacking, and run towards defaultLocation
                stopAttack();
                MoveToDefaultLocation();
                Anim.SetFloat("Translate", 0);
            }

            // This method never clears isAlert, so once set the enemy keeps facing and chasing the
            // target whatever the distance.
            if (DistanceFromPlayer <= runThreshold || isAlert)
            {
                isAlert = true;
                if (isAlert)
                {                    
                    // The faint 0.1 alpha tint marks chasing; the sight raycasts use 0.4 when they
                    // spot the target.
                    Color enemyAlertColor = Color.red;
                    enemyAlertColor.a = 0.1f;
                    
                        if (lineofsight != null && lineofsight.activeSelf && Constants.Selected_Level != Constants.superMoveTutorial)
                        {
                            lineofsight.GetComponent<SpriteRenderer>().color = enemyAlertColor;
                        }                   

                    float AnimationTime = 2;

                    Quaternion lookRotation;

                    if (!Constants.isPandaAlive)
                    {
                        lookRotation = Quaternion.LookRotation(player.transform.position - this.gameObject.transform.position);
                    }
                    else
                    {
                        lookRotation = Quaternion.LookRotation(panda.transform.position - this.gameObject.transform.position);
                    }                   
                    
                    this.gameObject.transform.rotation = Quaternion.Slerp(this.gameObject.transform.rotation, lookRotation, Time.deltaTime * AnimationTime);
                    

                    // The attack decision runs when interval is a multiple of 5, which is about
                    // every 2.5 seconds if only this method advances the counter.
                    if (interval % 5 == 0)
                    {
                        if (DistanceFromPlayer <= AttackThreshold)
                        {
                            GetComponent<EnemyController>().isInsideDodgeArea = true;

                            if (Constants.isAttackStart && SmartEnemy)
                            {
                                // Range(0, 10) yields 0 to 9, so values 6 to 9 give a 40% chance
                                // to dodge and 60% to attack.
                                if (UnityEngine.Random.Range(0, 10) > 5)
                                {
                                    Dodge();
                                }
                                else
                                {
                                    isAttacking = true;
                                    // "Translate" gets the distance moved since the previous tick,
                                    // so the blend follows the real movement.
                                    Anim.SetFloat("Translate", movement);
                                }
                            }
                            else
                            {
                                isAttacking = true;
                                Anim.SetFloat("Translate", movement);
                            }
                        }
                        else
                        {
                            if (OnPlayerDetectedLevelFail) // Enemies will start attacking the player once they detect him
                            {
                                StartCoroutine("InSight");
                            }
                            else
                            {
                                GetComponent<EnemyController>().isInsideDodgeArea = false;
                                stopAttack();

                                isAttacking = false;
                                // A fixed 1 keeps the walk animation playing while the enemy
                                // closes in from outside attack range.
                                Anim.SetFloat("Translate", 1);
                            }
                        }

                    }
                    // Each alert tick queues startNav 0.2 seconds later, so the agent destination
                    // follows the target's latest position.
                    Invoke("startNav", 0.2f);
                }

            }
            // Advances only when the tick finishes; an exception above skips it.
            interval++;

        }
        catch (System.Exception e)
        {

        }
    }

    void lockMovement()
    {
        if (type == animationType.Animal)
        {
            lockEnemyMovement = true;
        }
    }

    void unLockMovement()
    {
        lockEnemyMovement = false;
    }

    /// <summary>
    /// Sends the agent to the panda or the player unless movement is locked or
    /// Constants.isLevelComplete is set. It randomises acceleration between 1 and Acceleration, for
    /// example anywhere in 1 to 8, then clears "IsAngry".
    /// </summary>
    void startNav()
    {       
        if(agent != null && agent && agent.enabled && !lockEnemyMovement && !Constants.isLevelComplete)
        {
            if (Constants.isPandaAlive)
            {
                agent.SetDestination(panda.transform.position);
            }
            else
            {
                agent.SetDestination(player.transform.position);
            }
            agent.acceleration = UnityEngine.Random.Range(1, Acceleration);
            Anim.SetBool("IsAngry", false);
        }
    }

    /// <summary>
    /// After one second, passes 0 and the player's current health to the HUD's onPlayerHit. Each
    /// qualifying tick starts another instance.
    /// </summary>
    IEnumerator InSight()
    {
        yield return new WaitForSeconds(1);
        FindObjectOfType<HudScript_old>().onPlayerHit(0, player.GetComponent<HealthController>().health);
    }

    void soundDelay()
    {
        // Invoked two seconds after a hold sound, reopening the shared sound slot to all enemies.
        Constants.enemySound = false;
    }
    /// <summary>
    /// Undoes freeze and TurnToStatue: it clears both freeze flags and the lock, and re-enables the
    /// animator, agent and sight cone. The particle and voice are restored only when both are
    /// assigned.
    /// </summary>
    public void Unfreeze()
    {
        freezeMe = false;
        gameObject.GetComponent<HealthController>().freezeMe = false;
        gameObject.GetComponent<Animator>().enabled = true;
        lineofsight.SetActive(true);
        gameObject.GetComponent<NavMeshAgent>().enabled = true;
        is_freezeLock = false;
        if (freezeParticle != null && enemyVocal != null)
        {
            freezeParticle.SetActive(false);
            enemyVocal.source.mute = false;
        }
    }

    /// <summary>
    /// Disables the animator, agent and sight cone, and marks this object and its HealthController
    /// frozen. It schedules Unfreeze after unfreezeTime except on level 40. The freeze particle and
    /// voice mute apply only when both are assigned.
    /// </summary>
    public void freeze()
    {
        if (!is_freezeLock)
        {
            is_freezeLock = true;
            freezeMe = true;
            gameObject.GetComponent<HealthController>().freezeMe = true;
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<NavMeshAgent>().enabled = false;
            lineofsight.SetActive(false);

            if (Constants.Selected_Level != 40)
            {
                Invoke("Unfreeze", unfreezeTime);
            }

            if (freezeParticle != null && enemyVocal != null)
            {
                freezeParticle.SetActive(true);
                enemyVocal.source.mute = true;
            }
        }
    }

    /// <summary>
    /// Same lockdown as freeze but without a timed Unfreeze or particle and sound changes, so it
    /// lasts until Unfreeze is called.
    /// </summary>
    public void TurnToStatue()
    {
        if (!is_freezeLock)
        {
            is_freezeLock = true;
            freezeMe = true;

            gameObject.GetComponent<HealthController>().freezeMe = true;
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<NavMeshAgent>().enabled = false;

            lineofsight.SetActive(false);
        }
    }

    IEnumerator FixedUpdateDelay()
    {
        while(true)
        {
            if (Constants.isPandaAlive && panda ==null)
            {
                panda = GameObject.FindGameObjectWithTag(Constants.pandaTag);
            }

            // The whole sight check is skipped while frozen or when no sight cone is assigned.
            if (!freezeMe && lineofsight!=null)
            {
                // Firing enemies measure distance only when player is set. Just before raycasting,
                // they fall back to an object named "player_character".
                if (is_firing_enemy)
                {
                    if(player!=null)
                    {
                        if (!Constants.isPandaAlive)
                        {
                            DistanceFromPlayer = Vector3.Distance(this.gameObject.transform.position, player.transform.position);
                        }
                        else
                        {
                            DistanceFromPlayer = Vector3.Distance(this.gameObject.transform.position, panda.transform.position);
                        }
                    }
                    if (enemyPetrolController != null)
                    {
                        // The sight raycast runs only when EnemyPetrol reports contact, when
                        // shouldattack is set, or when the target is nearer than runThreshold
                        // outside sneak mode 1.
                        if (enemyPetrolController.CollideToPlayer
                            || shouldattack || (DistanceFromPlayer < runThreshold && Constants.sneakMode != 1))
                        {
                            // Super-move enemies and enemies held by WaitForAttack never spot the
                            // target here.
                            if (!is_superMoveEnemy && !WaitForAttack)
                            {
                                if (player == null)
                                {
                                    player = GameObject.Find("player_character");
                                }
                                Vector3 pos_dest = (player.transform.position - RayCastPositions[0].transform.position);
                                RaycastHit objectHit;
                                // The one-unit upward offset aims the ray above the target's
                                // pivot. With shouldattack true but no hit, the target is the
                                // player.
                                if (Physics.Raycast(RayCastPositions[0].transform.position, (pos_dest) + new Vector3(0, 1, 0), out objectHit, RaycastSightDistance) || shouldattack)
                                {
                                    GameObject targetEnemy = objectHit.collider ? objectHit.collider.gameObject : player;

                                    // A human-fearing animal flees once per sighting.
                                    // isRunningAway blocks repeats until remainingDist clears it,
                                    // and isattackedByHuman turns fleeing off.
                                    if(targetEnemy.tag.Equals(Constants.TANK3D_TAG_PLAYER) && isHumanFearingAnimal && !isattackedByHuman && !isRunningAway)
                                    {
                                        isRunningAway = true;
                                        enemyPetrolController.CollideToPlayer = false;
                                        runAway();
                                    }
                                    else if (targetEnemy.tag.Equals(Constants.TANK3D_TAG_PLAYER) && !isRunningAway)
                                    {
                                        Color enemyAlertColor = Color.red;
                                        enemyAlertColor.a = 0.4f;
                                        
                                        if (lineofsight != null)
                                        {
                                            lineofsight.GetComponent<SpriteRenderer>().color = enemyAlertColor;
                                        }
                                        isAlert = true;

                                        // Only when the enemy's HealthController reports
                                        // isInCircle does a sighting call CoolDown once.
                                        if(gameObject.GetComponent<HealthController>().isInCircle && !isCoolDownTriggered)
                                        {
                                            isCoolDownTriggered = true;
                                            FindObjectOfType<CoolDown>().TempUp_fn();
                                        }

                                        enemyAlert = true;
                                        if (!is_tutorial)
                                        {
                                            // The hold sound needs a free shared slot, a first
                                            // play for this enemy, an assigned clip and source,
                                            // and Constants.isContinuePressed.
                                            if (!Constants.enemySound && !onceplayed && holdSound != null
                                            && Constants.isContinuePressed && audio != null)
                                            {
                                                onceplayed = true;
                                                Constants.enemySound = true;
                                                float oldPitch = audio.pitch;
                                                audio.pitch = hold_pitch;
                                                audio.PlayOneShot(holdSound);
                                                audio.pitch = oldPitch;
                                                Invoke("soundDelay", 2f);
                                            }
                                            // Tutorial enemies still turn alert but never start
                                            // chasing from this sighting.
                                            isNeedToChase = true;
                                        }
                                        else
                                        {
                                            isNeedToChase = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // The non-firing branch needs player set beforehand. It accepts panda-tagged
                    // hits as well as player-tagged ones.
                    if(player!=null)
                    {
                        if (!Constants.isPandaAlive)
                        {
                            DistanceFromPlayer = Vector3.Distance(this.gameObject.transform.position, player.transform.position);
                        }
                        else
                        {
                            DistanceFromPlayer = Vector3.Distance(this.gameObject.transform.position, panda.transform.position);
                        }

                        if (enemyPetrolController != null)
                        {
                            if (enemyPetrolController.CollideToPlayer 
                                ||shouldattack || (DistanceFromPlayer < runThreshold && Constants.sneakMode != 1))
                            {

                                if (!is_superMoveEnemy && !WaitForAttack)
                                {
                                    Vector3 pos_dest = (player.transform.position - RayCastPositions[0].transform.position);
                                    RaycastHit objectHit;

                                    if (Physics.Raycast(RayCastPositions[0].transform.position, (pos_dest) + new Vector3(0, 1, 0), out objectHit, RaycastSightDistance)
                                         || shouldattack)
                                    {
                                        GameObject targetEnemy = objectHit.collider ? objectHit.collider.gameObject : player;
                                        if (targetEnemy.tag.Equals(Constants.TANK3D_TAG_PLAYER) && isHumanFearingAnimal && !isattackedByHuman && !isRunningAway)
                                        {
                                            enemyPetrolController.CollideToPlayer = false;
                                            isRunningAway = true;
                                            runAway();
                                        }
                                        else if (targetEnemy.tag.Equals(Constants.TANK3D_TAG_PLAYER)
                                            || targetEnemy.tag.Equals(Constants.pandaTag))
                                        {
                                            if (!isRunningAway)
                                            {
                                                Color enemyAlertColor = Color.red;
                                                enemyAlertColor.a = 0.4f;
                                                // The red tint is left off on the super-move,
                                                // magic-move and panda levels, though the enemy
                                                // still turns alert.
                                                if (lineofsight != null 
                                                    && Constants.Selected_Level != Constants.superMoveTutorial
                                                    && Constants.Selected_Level != Constants.MagicMoveTutoral
                                                    && Constants.Selected_Level != Constants.pandaLevel)
                                                {
                                                    lineofsight.GetComponent<SpriteRenderer>().color = enemyAlertColor;
                                                }
                                                isAlert = true;

                                                enemyAlert = true;
                                                if (!is_tutorial)
                                                {
                                                    if (!Constants.enemySound && !onceplayed && holdSound != null
                                                    && Constants.isContinuePressed && audio != null)
                                                    {
                                                        onceplayed = true;
                                                        Constants.enemySound = true;
                                                        audio.PlayOneShot(holdSound);
                                                        Invoke("soundDelay", 2f);
                                                    }
                                                    isNeedToChase = true;
                                                }
                                                else
                                                {
                                                    isNeedToChase = false;
                                                }
                                            }
                                           }
                                    }
                                }
                            }
                        }
                    }
                }
            }
             
            // Both enemy branches share this half-second cadence with UpdateDelay.
            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// On every second call, casts from RayCastPositions[0] toward the target, aimed one unit up.
    /// It sizes the sight cone to the hit distance and reacts to a player hit like
    /// FixedUpdateDelay, without setting enemyAlert. player must already be set.
    /// </summary>
    void FindAndRaycastToPlayerSide()
    {
        rayCastInterval += 1;
        if (rayCastInterval % 2 == 0)
        {
            RaycastHit objectHit;
            Vector3 pos_dest = (player.transform.position - RayCastPositions[0].transform.position);
            if (Physics.Raycast(RayCastPositions[0].transform.position, (pos_dest) + new Vector3(0, 1, 0), out objectHit, RaycastSightDistance))
            {
                Debug.DrawLine(RayCastPositions[0].transform.position, objectHit.point);
                float distance = Vector3.Distance(RayCastPositions[0].transform.position, objectHit.point);
                UpdateScale(distance);
                if (objectHit.collider.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER))
                {
                    Color enemyAlertColor = Color.red;
                    enemyAlertColor.a = 0.4f;
                    if (lineofsight != null)
                    {
                        lineofsight.GetComponent<SpriteRenderer>().color = enemyAlertColor;
                    }
                    isAlert = true;
                    if (!is_tutorial)
                    {
                        if (!Constants.enemySound && !onceplayed && holdSound != null
                        && Constants.isContinuePressed && audio != null)
                        {
                            onceplayed = true;
                            Constants.enemySound = true;
                            audio.PlayOneShot(holdSound);
                            Invoke("soundDelay", 2f);
                        }
                        isNeedToChase = true;
                    }
                    else
                    {
                        isNeedToChase = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sizes the sight cone from a forward ray on every second call. It sets isNeedToChase whenever
    /// the player is within runThreshold, whether or not the ray hits anything.
    /// </summary>
    void RayCastToAllSide()
    {
        if (player != null)
        {
            DistanceFromPlayer = Vector3.Distance(this.gameObject.transform.position, player.transform.position);
        }

        forwardRayCastInterval += 1;
        if (forwardRayCastInterval % 2 == 0)
        {
            RaycastHit objectHit;
            Vector3 pos_dest = (transform.forward);
            if (Physics.Raycast(RayCastPositions[0].transform.position, (pos_dest), out objectHit, RaycastSightDistance))
            {
                Debug.DrawLine(RayCastPositions[0].transform.position, objectHit.point);
                float distance = Vector3.Distance(RayCastPositions[0].transform.position, objectHit.point);
                UpdateScale(distance);
            }
        }
        if (DistanceFromPlayer <= runThreshold)
        {
            isNeedToChase = true;
        }
    }

    /// <summary>
    /// Example: a hit 7.25 away with minimumDistance 0 gives scale 0.5 and a height of 0.005 + 0.5
    /// × 0.995 = 0.5025. Hits at 14.5 or farther clamp to 1; x and z stay 1.
    /// </summary>
    void UpdateScale(float distance)
    {
        float scale = (distance - minimumDistance) / (maximumDistance - minimumDistance);
        scale = Mathf.Clamp01(scale);
        Vector3 max = Vector3.one * maximumDistanceScale;
        Vector3 min = Vector3.one * minimumDistanceScale;
        if (lineofsight != null)
        {
            lineofsight.transform.localScale = new Vector3(1, Vector3.Lerp(min, max, scale).y, 1);
        }

    }

    /// <summary>
    /// canDodge blocks a new dodge until PlayDodge resets it one second later.
    /// </summary>
    void Dodge()
    {
        if (canDodge)
        {
            canDodge = false;
            StartCoroutine(PlayDodge());
        }
    }

    IEnumerator PlayDodge()
    {
        gameObject.GetComponent<Animator>().SetTrigger("Dodge");
        yield return new WaitForSeconds(1f);
        canDodge = true;
    }

    /// <summary>
    /// Resets attackID and the "Attacking" bool, leaving the last "AttackID" float in the animator.
    /// </summary>
    void stopAttack()
    {
        attackID = 0;
        Anim.SetBool("Attacking", false);
    }

    IEnumerator updatePrevLocation()
    {
        yield return new WaitForSeconds(1f);
        prevLocation = this.gameObject.transform.position;
    }

    /// <summary>
    /// Every 0 to 2 seconds, while isAttacking holds and the enemy is alive, fires the trigger for
    /// its type. It then picks AttackID 0 or 1 and sets "Attacking". The fire type also faces the
    /// player-tagged object and shoots through fireController.
    /// </summary>
    IEnumerator RandomAttack()
    {
        while (true)
        {
            if (isAttacking && !isDead)
            {
                if (type == animationType.fire)
                {
                    this.transform.LookAt(GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER).gameObject.transform);
                    gameObject.GetComponent<Animator>().SetTrigger("TriggerAttack2");
                    fireController.fireBullets();
                    fireController.firingSound.mute = true;
                }
                else if (type == animationType.Spear)
                {
                    Anim.SetTrigger("spear");
                }
                else if (type == animationType.stoneAge)
                {
                    Anim.SetTrigger("stoneAge");
                }
                else if (type == animationType.sword)
                {
                    Anim.SetTrigger("sword");
                }
                else if (type == animationType.rod)
                {
                    Anim.SetTrigger("TriggerAttack1");
                }
                else if (type == animationType.Grinch)
                {
                    // Grinch stands still during the random wait; the check after the wait
                    // restores shambleSpeed on every pass.
                    agent.speed = 0;
                    Anim.SetTrigger("TriggerAttack1");
                }
                else if (type == animationType.Animal)
                {
                    Anim.SetTrigger("animalAttack");
                }
                // Integer Range(0, 2) yields 0 or 1 only.
                attackID = UnityEngine.Random.Range(0, 2);
                Anim.SetBool("Attacking", true);
                Anim.SetFloat("AttackID", attackID);
            }
            // Only the field resets here; the animator keeps the value written above until the
            // next attack.
            attackID = 0;

            float randomwait = UnityEngine.Random.Range(0.000f, 2f);
            yield return new WaitForSeconds(randomwait);
            if (agent != null && type == animationType.Grinch)
            {
                agent.speed = shambleSpeed;
            }
        }
    }

    /// <summary>
    /// Once stopped, the loop doesn't resume; only Start launches it.
    /// </summary>
    public void stopRandomAttack()
    {
        if (randomAttackRoutine != null)
        {
            StopCoroutine(randomAttackRoutine);
        }
    }

    /// <summary>
    /// isAttacking is the flag RandomAttack polls each pass, so these two calls gate its attacks.
    /// </summary>
    public void OnAttackStart()
    {
        isAttacking = true;
        UpdateAttackStateMachine();
    }

    public void OnAttackEnd()
    {
        isAttacking = false;

        UpdateAttackStateMachine();
    }

    void UpdateAttackStateMachine()
    {
    }

    /// <summary>
    /// defaultLocation is the position recorded in Start; nothing happens while the agent is
    /// disabled.
    /// </summary>
    public void MoveToDefaultLocation()
    {
        if (agent && agent.enabled)
        {
            agent.SetDestination(defaultLocation);
        }
    }

    void PlayerIsNear()
    {
        if (agent && agent.enabled)
        {
            if (!Constants.isPandaAlive)
            {
                agent.SetDestination(player.transform.position);
            }
            else
            {
                agent.SetDestination(panda.transform.position);
            }
        }

    }

    /// <summary>
    /// Makes OldEnemyBehaviour treat the enemy as alert regardless of distance, but only on ticks
    /// where isNeedToChase is already set.
    /// </summary>
    public void AttractEnemy()
    {
        isAlert = true;
    }

    public void casual_mode_off()
    {
        casual_mode = false;
    }

    public bool is_casual_mode()
    {
        return casual_mode;
    }

    /// <summary>
    /// Queues a single MoveToTv step for the next active UpdateDelay tick.
    /// </summary>
    public void MovetoTVposition()
    {
        casual_mode = true;
        casual_mode_initiated = true;
    }

    public void animFireEvent()
    {
    }

    public void CivilianHandsUpEvent()
    {        
        // Resets the "civilianAlert" animator integer to 0.
        Anim.SetInteger("civilianAlert", 0);
    }

    public void WaterEffectEnds()
    {
    }
}
