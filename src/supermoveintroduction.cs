/*
 * Runs the gun, magic-staff and panda tutorials that introduce special moves. Start waits a
 * second, then picks one path from the level, the tutorial flags and the saved tutorial state. The
 * chosen path hides combat buttons and enables the tutorial enemies. PickGun, or the panda path
 * directly, sets pingTutorial, and Update turns that into one run of startSuperMoveTutorial. That
 * coroutine makes the enemies follow, waits for them, prompts the move, waits for it, then saves
 * progress and restores enemy AI and colliders.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class supermoveintroduction : MonoBehaviour
{

    public GameObject sneakMode, gunColliders, forcedTutorialColliders, gunPickUpColliders;

    public CNJoystick joystick;
    public GameObject supermoveEnemies;
    public Collider AttackButton;
    public GameObject SuperMoveButton, firingJoystick, SuperMovePointer, HandAnim, rotateAround;
    public GameObject[] enemies;
    /// <summary>
    /// pingTutorial is the flag Update polls to start startSuperMoveTutorial; isTutorial picks
    /// between that coroutine's short and forced branches.
    /// </summary>
    public bool pingTutorial, isTutorial;
    public Text TutorialMsg;

    public GameObject gunCollider, tutorialCollider, punchButton, kickButton, spearButton;

    /// <summary>
    /// In startSuperMoveTutorial isPandaTutorial takes precedence, then this flag; with neither
    /// set, the firing joystick is taught.
    /// </summary>
    public bool isSuperMoveTutorail;

    public GameObject SuperMoveCollider;

    public bool isPandaTutorial;
    public GameObject pandaButton, pandaButtonTutorialHand;
    public GameObject firingTutorial;
    public Controller3DExample playerController;

    // Use this for initialization
    IEnumerator Start()
    {
        // Because Start is a coroutine, nothing is hidden or enabled during the first second of
        // the level.
        yield return new WaitForSeconds(1f);

        Constants.enemySound = false;

		// Each tutorial branch runs only while its saved flag is not 1. On its level, a finished
		// tutorial falls through to the last branch, which only enables the enemies and hides the
		// message.
		if (!isSuperMoveTutorail && Constants.Selected_Level == Constants.superMoveTutorial && PreferenceManager.getSuperMovetutorial() != 1)
        {
            punchButton.SetActive(false);
            kickButton.SetActive(false);
            spearButton.SetActive(false);
            SuperMoveButton.SetActive(false);
            firingJoystick.SetActive(false);
            supermoveEnemies.SetActive(true);
            gunColliders.SetActive(true);
            //Activate Gun

            StartCoroutine(PickGun());
        }

        else if (isSuperMoveTutorail && Constants.Selected_Level == Constants.MagicMoveTutoral && PreferenceManager.getMagicMovetutorial() != 1)
        {
            // Resets the shared tutorial step counter before the magic-staff path begins.
            Constants.tutorialIncremental = 0;
            SuperMoveCollider.SetActive(true);
            punchButton.SetActive(false);
            kickButton.SetActive(false);
            spearButton.SetActive(false);
            SuperMoveButton.SetActive(false);
            firingJoystick.SetActive(false);
            supermoveEnemies.SetActive(true);
            gunPickUpColliders.SetActive(false);
            gunColliders.SetActive(true);
            //Activate Gun
            StartCoroutine(PickMagicStaff());
        }

        else if (isPandaTutorial && Constants.Selected_Level == Constants.pandaLevel && PreferenceManager.GetPandaTutorial() != 1)
        {
            firingTutorial.SetActive(false);
            // The message is blanked with a single space, the same blank used elsewhere in this
            // class, and then shown.
            TutorialMsg.text = " ";

            TutorialMsg.gameObject.SetActive(true);

            Constants.tutorialIncremental = 0;
            pandaButton.SetActive(false);

            punchButton.SetActive(false);
            kickButton.SetActive(false);
            spearButton.SetActive(false);
            SuperMoveButton.SetActive(false);
            firingJoystick.SetActive(false);
            supermoveEnemies.SetActive(true);
            gunPickUpColliders.SetActive(false);
            gunColliders.SetActive(true);
            // The panda path skips any pick-up and starts the follow step on the next Update.
            pingTutorial = true;
        }

        else if (Constants.Selected_Level == Constants.superMoveTutorial || Constants.Selected_Level == Constants.MagicMoveTutoral || Constants.Selected_Level == Constants.pandaLevel)
        {
            supermoveEnemies.SetActive(true);
            TutorialMsg.gameObject.SetActive(false);
        }

    }

    // Update is called once per frame
    void Update()
    {

        // pingTutorial is set once the gun or the magic staff is picked up, or at once on the panda
        // path; clearing it first starts the coroutine only once per set.
        if (pingTutorial)
        {
            pingTutorial = false;
            StartCoroutine(startSuperMoveTutorial());
        }
    }

    IEnumerator PickMagicStaff()
    {
        TutorialMsg.gameObject.SetActive(true);

        TutorialMsg.text = "Pick up the Magic Staff";
        // The coroutine polls each frame until Constants.isMagicStaffEquiped is set. Unlike
        // PickGun, it does not set pingTutorial here.
        while (!Constants.isMagicStaffEquiped)
        {

            yield return new WaitForEndOfFrame();

        }

        gunCollider.SetActive(false);

        TutorialMsg.text = " ";

        gunColliders.SetActive(false);

        gunPickUpColliders.SetActive(true);
    }

    IEnumerator PickGun()
    {
        TutorialMsg.gameObject.SetActive(true);

        TutorialMsg.text = "Pick up the Gun";

        // Clears the pick counter before waiting each frame on Constants.gunEquiped.
        Constants.pickGun = 0;

        while (!Constants.gunEquiped)
        { 
			yield return new WaitForEndOfFrame();
 		}

        gunCollider.SetActive(false);

        TutorialMsg.text = " ";

        gunColliders.SetActive(false);

        gunPickUpColliders.SetActive(true);

        forcedTutorialColliders.SetActive(true);

        // Hands off to Update, which starts startSuperMoveTutorial once.
        pingTutorial = true;
    }

    IEnumerator startSuperMoveTutorial()
    {
        // count caps the arrival wait below at 40 polls of 0.1 seconds, about four seconds.
        int count = 0;
        // With isTutorial false, the enemies just slow and follow, and the move's button or
        // joystick appears at once, with no waiting.
        if (!isTutorial)
        {
            for (int i = 0; i < enemies.Length; i++)
            {
                // Each enemy gets its own try block, so a failure on one entry, such as an empty
                // slot, is logged and the rest still start.
                try
                {
                    EnemyPetrol petrol = enemies[i].GetComponent<EnemyPetrol>();
                    if (petrol)
                        petrol.movementSpeed = .55f;


                    AIController ai = enemies[i].GetComponent<AIController>();
                    if (ai)
                        ai.enabled = false;

                    HealthController enemyHealth = enemies[i].GetComponent<HealthController>();

                    // Only enemies whose HealthController links a superfollow component are told
                    // to follow.
                    if (enemyHealth && enemyHealth.superfollow)
                    {
                        enemyHealth.superfollow.enabled = true;
                        enemyHealth.superfollow.startFollow = true;
                    }
                }
                catch (System.Exception e)
                {
                    Debug.Log(e);
                }

            }

            if (isSuperMoveTutorail)
            {
                SuperMoveButton.SetActive(true);
            }
            else
            {
                firingJoystick.SetActive(true);
            }

        }
        else
        {
			// The forced sequence runs only for an unfinished tutorial on its own level.
			if ((Constants.Selected_Level == Constants.superMoveTutorial && PreferenceManager.getSuperMovetutorial () != 1) ||
				(Constants.Selected_Level == Constants.MagicMoveTutoral && PreferenceManager.getMagicMovetutorial () != 1) ||
				(Constants.Selected_Level == Constants.pandaLevel && PreferenceManager.GetPandaTutorial () != 1))
            {
                gunPickUpColliders.SetActive(false);

                forcedTutorialColliders.SetActive(true);
                SuperMoveButton.SetActive(false);
                firingJoystick.SetActive(false);
                // total_enemies starts at the array length and drops for each empty or destroyed
                // entry. With 5 slots and 1 missing, the wait below needs 4 arrivals.
                int total_enemies = enemies.Length;

                for (int i = 0; i < enemies.Length; i++)
                {
                    if (enemies[i])
                    {
                        try
                        {
                            EnemyPetrol petrol = enemies[i].GetComponent<EnemyPetrol>();
                            if (petrol)
                                petrol.movementSpeed = .6f;


                            AIController ai = enemies[i].GetComponent<AIController>();
                            if (ai)
                                ai.enabled = false;

                            HealthController enemyHealth = enemies[i].GetComponent<HealthController>();

                            if (enemyHealth && enemyHealth.superfollow)
                            {

                                tutorialCollider.SetActive(false);
                                enemyHealth.superfollow.enabled = true;

                                enemyHealth.superfollow.startFollow = true;
                            }
                        }
                        catch (System.Exception e)
                        {
                            Debug.Log(e);
                        }
                    }
                    else
                    {
                        total_enemies--;
                    }
                }

                // superMoveFollow adds to superMoveEnemyCount on each arrival. The loop ends when
                // every live enemy has arrived or after 40 tries, so a stuck enemy delays the
                // prompt by about four seconds at most.
                while (Constants.superMoveEnemyCount < total_enemies && count < 40)
                {
                    count++;
                    yield return new WaitForSeconds(.1f);
                }
                TutorialMsg.text = " ";

                // Finds the Tutorial object by name on each run and shows its black screen before
                // the prompt.
                GameObject.Find("Tutorial").GetComponent<tutorialScripts>().blackScreen.SetActive(true);

                yield return new WaitForSeconds(.5f);

                TutorialMsg.gameObject.SetActive(true);



                // One prompt is set below: super move, firing joystick or panda, with
                // isPandaTutorial overriding the other two.
                if (isSuperMoveTutorail && !isPandaTutorial)
                {
                    TutorialMsg.text = "Press super move button. To freeze ghosts";

                    SuperMoveButton.SetActive(true);

                    gunPickUpColliders.SetActive(false);

                    forcedTutorialColliders.SetActive(true);
                }
                else if (!isPandaTutorial)
                {
                    TutorialMsg.text = "Rotate Firing Joystick.";
                    //Show Fire Joystick
                    firingJoystick.SetActive(true);
                    HandAnim.SetActive(true);
                }

                if (isPandaTutorial)
                {
                    TutorialMsg.text = "Press Panda Button for help";

                    pandaButton.SetActive(true);
                    pandaButtonTutorialHand.SetActive(true);

                    gunPickUpColliders.SetActive(false);

                    forcedTutorialColliders.SetActive(true);
                }

                // Each prompt then waits on its own completion: a Constants flag for the super
                // move button, the session kill count for the joystick, and Constants.isPandaAlive
                // for the panda.
                if (isSuperMoveTutorail && !isPandaTutorial)
                {
                    SuperMovePointer.SetActive(true);

                    while (!Constants.isSuperPressedBtn)
                    {
                        //If super move button pressed then continue tutorail
                        yield return new WaitForEndOfFrame();
                    }

                    SuperMovePointer.SetActive(false);
                }
                else if (!isPandaTutorial)
                {
                    // The loop ends only once kills this session reach the array length.
                    while (Constants.enemieskilledinSession < enemies.Length)
                    {
                        // While waiting, the hand hint circles rotateAround by 0.5 degrees a
                        // frame, a full turn every 720 frames.
                        HandAnim.transform.RotateAround(rotateAround.transform.position, Vector3.forward, .5f);

                        yield return new WaitForEndOfFrame();
                    }

                    HandAnim.SetActive(false);
                }

                if (isPandaTutorial)
                {
                    while (!Constants.isPandaAlive)
                    {
                        yield return new WaitForEndOfFrame();
                    }
                    TutorialMsg.text = " ";
                    pandaButtonTutorialHand.SetActive(false);
                }

                if (Constants.Selected_Level == Constants.superMoveTutorial)
                {
                    TutorialMsg.text = " ";
                }

                // Frees the player's joystick on all three paths.
                playerController.JamJoystick = false;

                // Saving marks the tutorial as done, so Start skips it next time. The magic path
                // saves the magic flag and the gun path the super move flag; the panda path saves
                // nothing here.
                if (isSuperMoveTutorail && !isPandaTutorial)
                {
                    PreferenceManager.setMagicMovetutorial();
                    SuperMoveCollider.SetActive(false);
                }
                else if (!isPandaTutorial)
                {
                    PreferenceManager.setSuperMoveTutorial();
                    forcedTutorialColliders.SetActive(false);
                }

                // Turns AI back on for every enemy-tagged object in the scene, not just the
                // enemies array that was switched off earlier.
                GameObject[] taggedEnemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
                for (int i = 0; i < taggedEnemies.Length; i++)
                {
                    taggedEnemies[i].GetComponent<AIController>().enabled = true;
                    if (isSuperMoveTutorail)
                    {
                        taggedEnemies[i].GetComponent<AIController>().is_tutorial = false;
                    }

                }


                foreach (GameObject enemy in enemies)
                {
                    if (enemy)
                    {
                        HealthController enemyHealth = enemy.GetComponent<HealthController>();

                        // Enemies not marked is_superMoveEnemy get every box collider and their
                        // line-of-sight object back.
                        if (enemyHealth && !enemyHealth.is_superMoveEnemy)
                        {

                            BoxCollider[] cols = enemy.GetComponents<BoxCollider>();
                            foreach (BoxCollider col in cols)
                            {
                                col.enabled = true;
                            }

                            AIController ai = enemy.GetComponent<AIController>();
                            if (ai && ai.lineofsight)
                            {
                                ai.lineofsight.SetActive(true);
                            }

                        }
                    }

                }
			} 
        }

    }
}
