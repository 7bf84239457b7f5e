/*
 * Runs the game's guided tutorials (movement, fighting, gun firing, tree climbing, hunting, flame
 * thrower) as chains of Unity coroutines. The coroutines drive a hint message, pointing hands, a
 * dark overlay and looping LeanTween hint animations. OnEnable starts at most one flow, chosen
 * from Constants.Selected_Level and the completion flags stored in PreferenceManager; the other
 * flows are public entry points. Each stage polls shared static state every frame, mostly
 * Constants counters such as tutorialIncremental plus this class's static fields like climbStep
 * and huntSteps. A stage moves on only after another script has pushed that value past its
 * threshold, and then it starts the next coroutine in its chain. Completion is recorded through
 * PreferenceManager setters, whose stored values are the ones OnEnable checks on later enables.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.UI;


public class tutorialScripts : MonoBehaviour
{
    public GameObject fightTutorial1;
    public GameObject fightTutorial2;
    public GameObject sneakPad;
    /// <summary>
    /// Starts true; ShowLionCOme sets it true again when its 30-second window begins and false when
    /// the window ends, and ClimbDown waits for the false value before telling the player to climb
    /// down.
    /// </summary>
    public static bool isLion = true;
    /// <summary>
    /// ClimbUp stays blocked until this static flag becomes true; nothing in this class sets it.
    /// </summary>
    public static bool isLionSeen = false;
    public GameObject level2LionCome;
    public GameObject climbCollider;
    public GameObject gunCollider;
    public GameObject ladderButtonHand, climbButtonHand;
    public GameObject KeyArrows;
    public GameObject DoorArrows;
    public Camera cam;
    public GameObject SuperMoveButton, SuperMoveHand;
    public GameObject HandFightButton, HandFightHand;
    public GameObject KickFightButton, KickFightHand;
    public GameObject EnemyPointer;
    public GameObject Player;
    public GameObject PropSciFiGun;
    public GameObject GuiObject;
    public GameObject FireExtinguisherHand;
    public GameObject AttackButton;

    public GameObject GolfCartHand;
    public GameObject GolfCartbtn;

    public GameObject JoystickTutorial;
    public GameObject JoystickTutorial_right;
    public GameObject JoystickTutorial_left;
    public GameObject CameraMovementTutorial;
    public GameObject AttackTutorial;
    public Text TutorialMsg;

    public GameObject Joystick;
    public GameObject Camera;
    public bool tutorialCompleted;
    public CameraFollowExample CameraMovement;

    bool ispushtutorialCompleted;
    public GameObject playerArrow;
    public GameObject CameraForcedPath;
    public HudScript_old Hud;

    public GameObject Enemy1;
    public GameObject JumpTut, JumpButton;

    public CameraFollowExample camFollow;

    public GameObject fireTutorialCollider;
    public GameObject useKeyHand;

    public GameObject blackScreen;
    /// <summary>
    /// Assigned only in OnEnable's movement-tutorial branch, so endTutorial, which calls InteriorOn
    /// on it, depends on that branch having run first.
    /// </summary>
    InteriorOnOff interiorOnOff;

    public GameObject truck, truckEndPoint;
    public GameObject gunFireHand, gunFireRotateHand;
    public GameObject rotateAround;
    public GameObject sneakModeHand;
    public NewGuidingArrow guidingArrow;

    public GameObject climbHand, climbJumpHand;
    /// <summary>
    /// Static climbing stage shared with other scripts: ClimbUp waits for it to leave 0, ClimbDown
    /// waits for it to leave 1 and then 2, and JumpDownFromTree waits for it to leave 3.
    /// </summary>
    public static int climbStep = 0;
    public GameObject climbDownHand, climbDownButton;

    public GameObject spearButton, spearButtonHand;

    /// <summary>
    /// StartHunt waits until some other script makes this non-zero.
    /// </summary>
    public static int huntSteps = 0;

    /// <summary>
    /// Set to true by p2hitEnemy1 once the first punch stage ends; this class never resets it.
    /// </summary>
    public static bool guardRunTowardsPlayer = false;

    public static bool comboTutorial = false;

    /// <summary>
    /// ShowFlameThrowerText polls this static flag each frame and finishes as soon as it is true.
    /// </summary>
    public static bool playerHasFlameThrower = false;

    IEnumerator startguideForCart()
    {
        Hud.hudItems.SetActive(false);
        Hud.hudItems.SetActive(true);
        GolfCartHand.SetActive(true);
        while (!Constants.is_inCart)
        {
            yield return new WaitForEndOfFrame();
        }
        Constants.tutorialIncremental = 1;
        GolfCartbtn.SetActive(false);
        GolfCartHand.SetActive(false);
        SuperMoveButton.SetActive(false);
        AttackButton.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        TutorialMsg.text = "Follow Arrow on your head to move forward.";
        int counter = 2;

        while (counter > 0)
        {
            playerArrow.SetActive(false);
            yield return new WaitForSeconds(0.5f);
            playerArrow.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            counter--;
        }
        joyStickTutorialForCart();
    }


    /// <summary>
    /// First stage of the movement flow, whose chain runs Wait_Blinker, JoyStickTutorial,
    /// moveRight, moveLeft, swipe, rotationMovement, SecondRotation and endTutorial. It logs Step1,
    /// hides the combat buttons and blinks the player arrow before handing over to
    /// JoyStickTutorial. Only SuperMoveButton is null-checked, so the other buttons must be
    /// assigned.
    /// </summary>
    IEnumerator Wait_Blinker()
    {
        GAManager.Instance.LogDesignEvent("Tutorial:Step1");
        
        if (SuperMoveButton != null)
        {
            SuperMoveButton.SetActive(false);
        }
        AttackButton.SetActive(false);

        KickFightButton.SetActive(false);
        HandFightButton.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        // Two cycles of 0.5 s hidden plus 0.5 s shown make about 2 s of blinking, and the arrow is
        // left visible at the end.
        int counter = 2;

        while (counter > 0)
        {
            playerArrow.SetActive(false);
            yield return new WaitForSeconds(0.5f);
            playerArrow.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            counter--;
        }

        JoyStickTutorial();
    }


    #region MovementTutorial

    /// <summary>
    /// Turns camera following back on after OnEnable switched it off. SecondRotation then disables
    /// it again in the same call chain, so camFollow ends up disabled while the forced camera path
    /// is shown.
    /// </summary>
    private void rotationMovement()
    {
        camFollow.enabled = true;
        CameraForcedPath.SetActive(true);
        StartCoroutine(SecondRotation());
    }

    /// <summary>
    /// Final movement stage. It clears the overlay, camera hint and forced path, then after 0.5 s
    /// turns the interior on and stores movement completion. Completion is saved before the wait
    /// for tutorialIncremental to reach 3, so it stays recorded even if the player never reaches
    /// that point.
    /// </summary>
    IEnumerator endTutorial()
    {
        blackScreen.SetActive(false);
        CameraMovementTutorial.SetActive(false);
        CameraForcedPath.SetActive(false);

        yield return new WaitForSeconds(0.5f);
        TutorialMsg.text = "Just move towards escape point.";
        interiorOnOff.InteriorOn();
        JoystickTutorial_right.SetActive(false);
        PreferenceManager.setMovementtutorial();
        while (Constants.tutorialIncremental < 3)
        {
            yield return new WaitForEndOfFrame();
        }
        GAManager.Instance.LogDesignEvent("Tutorial:Step4");
        TutorialMsg.gameObject.SetActive(false);
    }
    #endregion

    /// <summary>
    /// Public coroutine: shows the pickup prompt until playerHasFlameThrower turns true, then hides
    /// it and stores the pickup in PreferenceManager.
    /// </summary>
    public IEnumerator ShowFlameThrowerText()
    {
        TutorialMsg.gameObject.SetActive(true);
        TutorialMsg.text = "Pickup flame thrower to burn skeleton";
        while (!playerHasFlameThrower)
        {
            yield return new WaitForEndOfFrame();
        }
        TutorialMsg.gameObject.SetActive(false);
        PreferenceManager.SetPlayerHasFlameThrower();
    }

    /// <summary>
    /// The branches are checked in order, so only the first one matching Selected_Level runs. The
    /// movement and fight branches start their coroutine chains, the fire-extinguisher and pipe
    /// branches only store their flag at once, and the firing branch only sets is_tutorialStarted,
    /// which pickGun later clears. The code runs on every enable, so re-enabling the component can
    /// start a chain again while its stored flag is still not 1.
    /// </summary>
    private void OnEnable()
    {
        if (Constants.Selected_Level == Constants.MovementTutorial && PreferenceManager.getMovementtutorial() != 1)
        {
            // Camera following stays off through the joystick stages; rotationMovement is the step
            // that turns it back on.
            camFollow.enabled = false;
            StartCoroutine(Wait_Blinker());
            // Needs an active scene object with exactly this name that carries an InteriorOnOff
            // component; otherwise GetComponent is called on null and this line throws.
            interiorOnOff = GameObject.Find("InteriorOnOff").GetComponent<InteriorOnOff>();
            sneakPad.SetActive(false);
        }
        else if (Constants.Selected_Level == Constants.fightTutorialLevel && PreferenceManager.getFighttutorial() != 1)
        {
            TutorialMsg.gameObject.SetActive(false);
            StartCoroutine(waitForEnemy1());
        }
        else if (Constants.Selected_Level == Constants.fireExtinguisherTutorial)
        {
            PreferenceManager.SetFireExtinguisherTutorial();
        }
        else if (Constants.Selected_Level == Constants.pipeTutorialLevel && PreferenceManager.getcarttutorial() != 1)
        {
            PreferenceManager.setcarttutorial();
        }
        else if (Constants.Selected_Level == Constants.firingTutorial && PreferenceManager.GetGunFireTutorial() != 1)
        {
            Constants.is_tutorialStarted = true;
        }
    }

    private GameObject LastEnemy;

    float rotationY = 0;


    void Update()
    {
    }

    IEnumerator StartTutorial3Cinematic()
    {
        while (!Constants.showTruck)
        {
            yield return new WaitForEndOfFrame();
        }
        truck.SetActive(true);
        truckEndPoint.SetActive(true);

    }
    IEnumerator FirmhandOnEnemy()
    {
        EnemyPointer.SetActive(true);
        float elapsed = 0;
        while (elapsed < 1)
        {
            EnemyPointer.transform.localPosition = new Vector3(LastEnemy.transform.localPosition.x - 100, LastEnemy.transform.localPosition.y, EnemyPointer.transform.localPosition.z);
            elapsed += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }
    }
    /// <summary>
    /// Public entry point for the attack step: it shows the attack hint and button and hides the
    /// joystick hint. The 5-degree wobble loops every second, and with setUseEstimatedTime it keeps
    /// running if Time.timeScale changes. Nothing here cancels it.
    /// </summary>
    public void EnemyKillTutorial1()
    {
        GAManager.Instance.LogDesignEvent("Tutorial:Step3");
        AttackTutorial.SetActive(true);
        LeanTween.rotateZ(AttackTutorial, 5, 1).setLoopClamp().setUseEstimatedTime(true);
        TutorialMsg.text = "Tap on attack button to kill \n the guard.";
        JoystickTutorial.SetActive(false);
        AttackButton.SetActive(true);
    }

    void joyStickTutorialForCart()
    {
        JoystickTutorial.SetActive(true);
        TutorialMsg.text = "Use JoyStick to move forward.";
        LeanTween.moveLocalY(JoystickTutorial, -100, 1).setLoopClamp().setUseEstimatedTime(true);
        StartCoroutine(moveRight_cart());
    }

    /// <summary>
    /// Sets the black-screen flag and overlay, bobs the joystick hint toward local y = 100 in
    /// 1-second clamped loops (each loop restarts from the start position), and starts moveRight to
    /// wait for the first movement.
    /// </summary>
    void JoyStickTutorial()
    {
        Constants.isBlackScreenTutorial1 = true;
        blackScreen.SetActive(true);
        JoystickTutorial.SetActive(true);
        TutorialMsg.text = "Use JoyStick to move forward and follow arrow direction";
        LeanTween.moveLocalY(JoystickTutorial, 100, 1).setLoopClamp().setUseEstimatedTime(true);
        StartCoroutine(moveRight());
    }

    /// <summary>
    /// The loop body runs exactly once: it disables camFollow, starts endTutorial and exits with
    /// yield break, so the while never repeats.
    /// </summary>
    public IEnumerator SecondRotation()
    {
        while (true)
        {
            camFollow.enabled = false;
            StartCoroutine(endTutorial());
            yield break;
        }
    }

    /// <summary>
    /// Public coroutine that waits for the player to turn the camera. The quaternion's y component
    /// is sin(angle/2) for a pure Y rotation, so |y| &gt; 0.5 means the camera object has turned
    /// more than 60 degrees, since sin 30° = 0.5. Camera here is the GameObject field, not cam.
    /// </summary>
    public IEnumerator RotationTut()
    {
        while (true)
        {
            if (Mathf.Abs(Camera.transform.localRotation.y) > 0.5f)
            {
                CameraMovementTutorial.SetActive(false);
                TutorialMsg.gameObject.SetActive(false);
                break;
            }
            yield return new WaitForEndOfFrame();
        }
    }

    IEnumerator moveRight_cart()
    {
        while (Constants.tutorialIncremental < 2)
        {
            yield return new WaitForEndOfFrame();
        }
        GameObject.FindGameObjectWithTag("PlayerGolfCart").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        JoystickTutorial.SetActive(false);
        TutorialMsg.gameObject.SetActive(false);
    }

    /// <summary>
    /// Waits for tutorialIncremental to reach 1, logs Step2, hides the forward hint and starts
    /// moveLeft.
    /// </summary>
    IEnumerator moveRight()
    {
        while (Constants.tutorialIncremental < 1)
        {
            yield return new WaitForEndOfFrame();
        }
        GAManager.Instance.LogDesignEvent("Tutorial:Step2");
        JoystickTutorial.SetActive(false);
        StartCoroutine(moveLeft());
    }
    /// <summary>
    /// After a 1-second pause it shows the sideways joystick hint, which slides toward local x = 65
    /// in 1-second loops. It waits for tutorialIncremental to reach 2, logs Step3 and moves on to
    /// swipe.
    /// </summary>
    IEnumerator moveLeft()
    {
        yield return new WaitForSeconds(1f);
        JoystickTutorial_right.SetActive(true);
        Constants.isBlackScreenTutorial1 = true;
        blackScreen.SetActive(true);
        TutorialMsg.text = "Move JoyStick left to move left side.";
        LeanTween.moveLocalX(JoystickTutorial_right, 65, 1).setLoopClamp().setUseEstimatedTime(true);

        while (Constants.tutorialIncremental < 2)
        {
            yield return new WaitForEndOfFrame();
        }
        GAManager.Instance.LogDesignEvent("Tutorial:Step3");
        StartCoroutine(swipe());
    }


    IEnumerator rotation()  // NOT IN USE
    {
        yield return new WaitForSeconds(1f);
        JoystickTutorial_right.SetActive(true);
        TutorialMsg.text = "Move JoyStick left to move left side.";
        LeanTween.moveLocalX(JoystickTutorial_right, 65, 1).setLoopClamp().setUseEstimatedTime(true);
        while (Constants.tutorialIncremental < 2)
        {
            yield return new WaitForEndOfFrame();
        }
        GAManager.Instance.LogDesignEvent("Tutorial:Step4");
        JoystickTutorial_right.SetActive(false);
        TutorialMsg.gameObject.SetActive(false);
        StartCoroutine(swipe());
    }

    /// <summary>
    /// WaitForSeconds(0) only defers the rest to a later frame. The stage then raises the overlay
    /// again and calls rotationMovement, and endTutorial later removes that overlay after its own
    /// setup.
    /// </summary>
    IEnumerator swipe()
    {
        yield return new WaitForSeconds(0f);
        Constants.isBlackScreenTutorial1 = true;
        blackScreen.SetActive(true);
        JoystickTutorial_left.SetActive(false);
        rotationMovement();
    }

    /// <summary>
    /// Public pair used by other scripts: JumpTutorial shows the jump button, hint hand and
    /// message, with a looping 5-degree wobble on the hand. JumpTutorialEnd hides only the message
    /// and hand, leaving the button active and the wobble tween uncancelled.
    /// </summary>
    public void JumpTutorial()
    {
        LeanTween.rotateZ(JumpTut, 5, 1).setLoopClamp().setUseEstimatedTime(true);
        JumpButton.SetActive(true);
        TutorialMsg.gameObject.SetActive(true);
        TutorialMsg.text = "Tap on Jump Button \n to Jump.";
        JumpTut.SetActive(true);
    }
    public void JumpTutorialEnd()
    {
        TutorialMsg.gameObject.SetActive(false);
        JumpTut.SetActive(false);
    }
    /// <summary>
    /// Start of the fight flow, whose chain runs waitForEnemy1, p2hitEnemy1, waitForEnemy2,
    /// p2hitEnemy2 and move4Checkpoint. Each link waits for tutorialIncremental to reach the next
    /// value from 1 to 5, and the fight tutorial is stored as complete only at 5.
    /// </summary>
    IEnumerator waitForEnemy1()
    {
        TutorialMsg.gameObject.SetActive(true);
        TutorialMsg.text = "Tap on Screen for sneak mode and follow hints";
        sneakModeHand.SetActive(true);
        blackScreen.SetActive(true);

        // Reset here so a value left over from an earlier scene cannot satisfy the later waits for
        // 1 and above.
        Constants.tutorialIncremental = 0;
        yield return new WaitForSeconds(2f);

        KickFightButton.SetActive(false);
        KickFightHand.SetActive(false);
        HandFightButton.SetActive(false);
        HandFightHand.SetActive(false);

        Player.GetComponent<Controller3DExample>().JamJoystick = true;
        // Cleared just before the wait, so only a fresh change of sneakMode by another script
        // releases it. The joystick stays jammed until then.
        Constants.sneakMode = 0;
        while (Constants.sneakMode == 0)
        {
            yield return new WaitForEndOfFrame();
        }
        JoystickTutorial.SetActive(true);
        LeanTween.moveLocalY(JoystickTutorial, 100, 1).setLoopClamp().setUseEstimatedTime(true);
        sneakPad.SetActive(false);
        Player.GetComponent<Controller3DExample>().JamJoystick = false;

        TutorialMsg.gameObject.SetActive(false);
        sneakModeHand.SetActive(false);
        blackScreen.SetActive(false);
        while (Constants.tutorialIncremental < 1)
        {
            yield return new WaitForEndOfFrame();
        }

        TutorialMsg.text = "Tap on punch button.";
        TutorialMsg.gameObject.SetActive(true);
        JoystickTutorial.SetActive(false);
        // Stops the bob loop started above before the hint is hidden, so a later moveLocalY on the
        // same object does not run alongside an old loop.
        LeanTween.cancel(JoystickTutorial);
        JoystickTutorial.SetActive(false);
        blackScreen.SetActive(true);
        HandFightButton.SetActive(true);
        HandFightHand.SetActive(true);
        StartCoroutine(p2hitEnemy1());

    }
    /// <summary>
    /// After the punch counter reaches 2, it disables the player controller for 2.5 s of scaled
    /// game time and then re-enables it. Only after that pause does it clear the prompt and flag
    /// the guard to run at the player.
    /// </summary>
    IEnumerator p2hitEnemy1()
    {
        yield return new WaitForSeconds(0.1f);
        while (Constants.tutorialIncremental < 2)
        {
            yield return new WaitForEndOfFrame();
        }
        Player.GetComponent<Controller3DExample>().enabled =false;
        yield return new WaitForSeconds(2.5f);
        Player.GetComponent<Controller3DExample>().enabled =true;
        TutorialMsg.text = " ";
        HandFightButton.SetActive(false);
        HandFightHand.SetActive(false);
        guardRunTowardsPlayer = true;
        StartCoroutine(waitForEnemy2());
    }
    IEnumerator giftTutorial()
    {
        yield return new WaitForSeconds(1f);

        StartCoroutine(waitForEnemy2());
    }
    /// <summary>
    /// Cancels any tween still on the joystick hint before starting a new bob loop, so at most one
    /// loop animates it. It then waits for tutorialIncremental to reach 3 before showing the punch
    /// button again.
    /// </summary>
    IEnumerator waitForEnemy2()
    {
        yield return new WaitForSeconds(0.1f);
        LeanTween.cancel(JoystickTutorial);
        JoystickTutorial.SetActive(true);
        LeanTween.moveLocalY(JoystickTutorial, 100, 1).setLoopClamp().setUseEstimatedTime(true);
        while (Constants.tutorialIncremental < 3)
        {
            yield return new WaitForEndOfFrame();
        }
        LeanTween.cancel(JoystickTutorial);
        JoystickTutorial.SetActive(false);
        blackScreen.SetActive(true);
        HandFightButton.SetActive(true);
        HandFightHand.SetActive(true);
        StartCoroutine(p2hitEnemy2());
    }
    /// <summary>
    /// Stops whichever AIController the scene lookup returns first, so at least one must exist or
    /// this line throws. It then waits for the combo counter to reach 4.
    /// </summary>
    IEnumerator p2hitEnemy2()
    {
        TutorialMsg.gameObject.SetActive(true);
        TutorialMsg.text = "Tap multiple time for combo.";
        FindObjectOfType<AIController>().StopEnemy();
        while (Constants.tutorialIncremental < 4)
        {
            yield return new WaitForEndOfFrame();
        }
        Player.GetComponent<Controller3DExample>().JamJoystick = false;
        TutorialMsg.gameObject.SetActive(false);
        HandFightButton.SetActive(false);
        HandFightHand.SetActive(false);
        StartCoroutine(move4Checkpoint());
    }
    /// <summary>
    /// The joystick bob started here is never cancelled; the fight tutorial is stored as complete
    /// once tutorialIncremental reaches 5.
    /// </summary>
    IEnumerator move4Checkpoint()
    {
        yield return new WaitForSeconds(0.1f);
        JoystickTutorial.SetActive(true);
        LeanTween.moveLocalY(JoystickTutorial, 100, 1).setLoopClamp().setUseEstimatedTime(true);
        while (Constants.tutorialIncremental < 5)
        {
            yield return new WaitForEndOfFrame();
        }
        PreferenceManager.setfighttutorial();
    }

    IEnumerator FireExtinguisherTutorial()
    {
        fireTutorialCollider.SetActive(true);
        TutorialMsg.gameObject.SetActive(true);
        TutorialMsg.text = "Grinches has set Factory on Fire.\n Get Fire Extinguisher.";
        yield return new WaitForEndOfFrame();
        StartCoroutine(FirstFire());
    }
    IEnumerator FirstFire()
    {
        while (Constants.fireExtinguisherTutorial < 1)
        {
            yield return new WaitForEndOfFrame();
        }
        Player.GetComponent<Controller3DExample>().enabled = false;
        Player.GetComponent<Animator>().SetFloat("Translate", 0);
        blackScreen.SetActive(true);
        TutorialMsg.text = "Tap Fire Extinguisher Button";
        FireExtinguisherHand.SetActive(true);
        yield return new WaitForEndOfFrame();
        StartCoroutine(FireTutorialEnds());
    }
    IEnumerator FireTutorialEnds()
    {
        while (!Constants.isFire)
        {
            yield return new WaitForEndOfFrame();
        }
        Player.GetComponent<Controller3DExample>().enabled = true;
        blackScreen.SetActive(false);
        TutorialMsg.text = " ";
        FireExtinguisherHand.SetActive(false);
        StartCoroutine(FireExtinguisherTutorialCheckPoint());
    }
    IEnumerator FireExtinguisherTutorialCheckPoint()
    {
        while (Constants.fireExtinguisherTutorial < 2)
        {
            yield return new WaitForEndOfFrame();
        }
        fireTutorialCollider.SetActive(false);
        PreferenceManager.SetFireExtinguisherTutorial();
    }

    IEnumerator wait4door()
    {
        Constants.ladderPipeIncremental = 0;
        Hud.hudItems.SetActive(false);
        Hud.hudItems.SetActive(true);
        TutorialMsg.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        while (Constants.ladderPipeIncremental < 1)
        {
            yield return new WaitForEndOfFrame();
        }
        Player.GetComponent<Controller3DExample>().JamJoystick = true;
        TutorialMsg.gameObject.SetActive(true);
        TutorialMsg.text = "Tap on the climb button.";
        climbButtonHand.SetActive(true);
        StartCoroutine(go2wrdKey());
    }

    IEnumerator go2wrdKey()
    {
        yield return new WaitForSeconds(0.1f);
        while (Constants.ladderPipeIncremental < 2)
        {
            yield return new WaitForEndOfFrame();
        }
        Player.GetComponent<Controller3DExample>().JamJoystick = false;
        TutorialMsg.gameObject.SetActive(false);
        climbButtonHand.SetActive(false);
        JoystickTutorial.SetActive(true);
        LeanTween.moveLocalY(JoystickTutorial, -100, 1).setLoopClamp().setUseEstimatedTime(true);
        TutorialMsg.text = "Move joystick upward to climb up.";
        TutorialMsg.gameObject.SetActive(true);
        StartCoroutine(openDoor());
    }

    IEnumerator openDoor()
    {
        yield return new WaitForSeconds(0.1f);
        while (Constants.ladderPipeIncremental < 3)
        {
            yield return new WaitForEndOfFrame();
        }
        JoystickTutorial.SetActive(false);
        TutorialMsg.gameObject.SetActive(false);
        StartCoroutine(moveForward());
    }

    IEnumerator moveForward()
    {
        yield return new WaitForSeconds(0.1f);
        PreferenceManager.setcarttutorial();
    }

    IEnumerator superMoveTutorial()
    {
        yield return new WaitForSeconds(0.1f);
        SuperMoveButton.SetActive(true);
        SuperMoveHand.SetActive(true);
        Constants.tutorialIncremental = 0;
        while (Constants.tutorialIncremental < 1)
        {
            yield return new WaitForSeconds(0.1f);
        }
        SuperMoveHand.SetActive(false);
    }

    /// <summary>
    /// Public coroutine with two thresholds on Constants.pickGun: at 1 the pickup prompt appears,
    /// and at 2 it is hidden, the gun trigger collider is turned off and is_tutorialStarted (set by
    /// OnEnable's firing branch) is cleared.
    /// </summary>
    public IEnumerator pickGun()
    {
        while (Constants.pickGun < 1)
        {
            yield return new WaitForEndOfFrame();
        }
        TutorialMsg.gameObject.SetActive(true);
        TutorialMsg.text = "Pickup the Gun.";
        while (Constants.pickGun < 2)
        {
            yield return new WaitForEndOfFrame();
        }
        TutorialMsg.gameObject.SetActive(false);
        gunCollider.SetActive(false);
        Constants.is_tutorialStarted = false;
    }
    /// <summary>
    /// Waits for gunFireTutorial to leave 0, shows the fire hint, then hands over to
    /// GunFireTutorialEnd. With 0 it keeps waiting and with 1 the hint stays up; any value other
    /// than 1 ends the end stage, so a jump straight from 0 to 2 shows the hint and then clears it
    /// about one frame later.
    /// </summary>
    public IEnumerator UseGunTutorial()
    {
        while (Constants.gunFireTutorial == 0)
        {
            yield return new WaitForEndOfFrame();
        }
        TutorialMsg.gameObject.SetActive(true);
        TutorialMsg.text = "Move firing button.";
        blackScreen.SetActive(true);
        gunFireHand.SetActive(true);
        LeanTween.moveLocalY(gunFireHand, -100, 1).setLoopClamp().setUseEstimatedTime(true);

        StartCoroutine(GunFireTutorialEnd());
    }
    /// <summary>
    /// Ends only when gunFireTutorial differs from 1; it then hides the hint and overlay and stores
    /// completion.
    /// </summary>
    public IEnumerator GunFireTutorialEnd()
    {
        while (Constants.gunFireTutorial == 1)
        {
            yield return new WaitForEndOfFrame();
        }
        TutorialMsg.gameObject.SetActive(false);
        blackScreen.SetActive(false);
        gunFireHand.SetActive(false);
        PreferenceManager.SetGunFireTutorial();
    }
    /// <summary>
    /// Each frame it turns the hand 1 degree around rotateAround's position about the world forward
    /// axis, so the speed depends on frame rate. At 60 fps that is 60 degrees per second, or one
    /// full circle in 6 s, until gunFireRotateTutorial leaves 0.
    /// </summary>
    public IEnumerator RotateGun()
    {
        TutorialMsg.gameObject.SetActive(true);
        TutorialMsg.text = "Rotate Firing Joystick";
        blackScreen.SetActive(true);
        gunFireRotateHand.SetActive(true);
        while (Constants.gunFireRotateTutorial == 0)
        {
            gunFireRotateHand.transform.RotateAround(rotateAround.transform.position, Vector3.forward, 1);
            yield return new WaitForEndOfFrame();
        }
        TutorialMsg.gameObject.SetActive(false);
        blackScreen.SetActive(false);
        gunFireRotateHand.SetActive(false);
        PreferenceManager.SetGunRotateTutorial();
    }

    /// <summary>
    /// Entry point for the climbing flow, which runs ClimbUp, then ClimbDown and ShowLionCOme side
    /// by side, then JumpDownFromTree and finally ClimbTutorialEnds.
    /// </summary>
    public void ClimbTreeTutorial()
    {
        climbCollider.SetActive(true);
        climbHand.SetActive(true);
        StartCoroutine(ClimbUp());
    }

    /// <summary>
    /// Waits for isLionSeen, shows the warning, then waits for climbStep to leave 0. Both follow-up
    /// coroutines start in the same frame, and ShowLionCOme's message replaces the text set here.
    /// </summary>
    public IEnumerator ClimbUp()
    {
        while (!isLionSeen)
        {
            yield return new WaitForEndOfFrame();
        }
        TutorialMsg.gameObject.SetActive(true);
        TutorialMsg.text = "Lion is coming towards you. Climb up the tree";
        while (climbStep == 0)
        {
            yield return new WaitForEndOfFrame();
        }
        climbHand.SetActive(false);
        TutorialMsg.gameObject.SetActive(true);
        LeanTween.moveLocalY(JoystickTutorial, 100, 1).setLoopClamp().setUseEstimatedTime(true);
        JoystickTutorial.SetActive(true);
        StartCoroutine(ClimbDown());
        StartCoroutine(ShowLionCOme());
    }
    /// <summary>
    /// The 30-second timer uses scaled time and starts when climbing begins, whether or not the
    /// player is still up the tree. When it runs out, every active object with the enemy tag is
    /// destroyed, not just one, and only then is isLion cleared.
    /// </summary>
    public IEnumerator ShowLionCOme()
    {
        isLion = true;
        TutorialMsg.text = "Climb up Lion is coming";
        level2LionCome.SetActive(true);
        yield return new WaitForSeconds(30f);
        GameObject[] enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
        for (int i = 0; i < enemies.Length; i++)
        {
            GameObject.Destroy(enemies[i]);
        }
        isLion = false;
    }

    /// <summary>
    /// Three waits in order: climbStep leaving 1, then isLion turning false, then climbStep leaving
    /// 2. The climb-down hint appears only between the second and third waits.
    /// </summary>
    public IEnumerator ClimbDown()
    {
        while (climbStep == 1)
        {
            
            yield return new WaitForEndOfFrame();
        }
        TutorialMsg.text = "Hold on till Lion go away";
        JoystickTutorial.SetActive(false);
        while (isLion)
        {
            yield return new WaitForEndOfFrame();
        }
        climbDownHand.SetActive(true);
        LeanTween.moveLocalY(climbDownHand, 0, 1).setLoopClamp().setUseEstimatedTime(true);
        TutorialMsg.text = "Climb down the tree";
        while (climbStep == 2)
        {
            yield return new WaitForEndOfFrame();
        }
        StartCoroutine(JumpDownFromTree());
    }

    /// <summary>
    /// Hides the tree's climb collider and shows the jump hint. Once climbStep leaves 3 it stores
    /// climb completion and then calls ClimbTutorialEnds.
    /// </summary>
    public IEnumerator JumpDownFromTree()
    {
        climbDownButton.SetActive(true);
        climbDownHand.SetActive(false);
        climbJumpHand.SetActive(true);
        TutorialMsg.text = "Jump from the tree";
        climbCollider.SetActive(false);
        while (climbStep == 3)
        {
            yield return new WaitForEndOfFrame();
        }
        PreferenceManager.setClimbTutorial();
        ClimbTutorialEnds();
    }

    /// <summary>
    /// Re-enables the guiding arrow, clears the message and frees the joystick.
    /// </summary>
    public void ClimbTutorialEnds()
    {
        guidingArrow.enabled = true;
        TutorialMsg.text = " ";
        Player.GetComponent<Controller3DExample>().JamJoystick = false;
        climbJumpHand.SetActive(false);
    }

    /// <summary>
    /// Jams the joystick and shows the spear button until huntSteps becomes non-zero. It then hides
    /// the hand, stores hunt completion and frees the joystick; the final yield return null only
    /// delays the coroutine's end by one frame.
    /// </summary>
    public IEnumerator StartHunt()
    {
        Player.GetComponent<Controller3DExample>().JamJoystick = true;
        TutorialMsg.gameObject.SetActive(true);
        TutorialMsg.text = "Throw spear to Hunt";
        spearButton.SetActive(true);
        spearButtonHand.SetActive(true);
        while (huntSteps == 0)
        {
            yield return new WaitForEndOfFrame();
        }
        spearButtonHand.SetActive(false);
        TutorialMsg.text = " ";
        PreferenceManager.setHuntTutorial();
        Player.GetComponent<Controller3DExample>().JamJoystick = false;
        yield return null;
    }
}
