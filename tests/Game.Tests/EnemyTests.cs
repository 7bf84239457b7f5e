/*
 * Drives whole levels as a player would: Walk and Fire hold keys for a span of play, Click presses
 * a named control, RunSeconds lets time pass, and Screen() gives the visible texts to search.
 * Objects are read back by name through Of<T>, so each assertion names the clone it expects.
 * PreferenceManager saves and Constants flags outlast a level start. Several tests use this by
 * starting the same level twice to check that a tutorial or trap is remembered.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Enemy AI, combat, weapons and health, kill bonus and pickups, and tutorials, played on the
// levels the start builds for them.
public class EnemyTests : Play
{
    static void Walk(float seconds) { EngineHost.PressKey(KeyCode.UpArrow, seconds); }
    // Pushes the firing joystick ("Fire1").
    static void Fire(float seconds) { EngineHost.PressKey(KeyCode.LeftControl, seconds); }
    /// <summary>
    /// When no object has the name, GetComponent is called on a null result and throws, so the test
    /// fails here with a NullReferenceException rather than at an assertion.
    /// </summary>
    static T Of<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

    [Fact]
    public void GuardsPatrolThenSeeAndChaseThePlayerWhileCiviliansAndAnimalsFleeAndALaserFailsTheLevel()
    {
        StartLevel(Constants.gunTutorial);
        EngineHost.RunSeconds(6f);
        AIController guard = Of<AIController>("Guard(Clone)");
        Assert.False(guard.isAlert);
        // Six seconds in, the unalerted guard is expected somewhere on its patrol between x -3.5
        // and 4.
        Assert.InRange(guard.transform.position.x, -3.5f, 4f);

        Walk(1f);
        // One second of walking makes the deer drop its patrol script for a fixed flight point at
        // (15, 0, 25). A second later the villager is running off to a point past z 12.
        Assert.False(Of<CivilianPetrol>("Deer(Clone)").enabled);
        Assert.Equal(new Vector3(15f, 0f, 25f), Of<NavMeshAgent>("Deer(Clone)").destination);
        EngineHost.RunSeconds(1f);
        Assert.True(Of<AIController>("Villager(Clone)").isRunningAway);
        Assert.True(Of<NavMeshAgent>("Villager(Clone)").destination.z > 12f);

        Walk(1f);
        EngineHost.RunSeconds(1f);
        // After another second of walking and one of waiting, the guard both alerts and chases,
        // and its agent targets the player to within half a unit.
        Assert.True(guard.isAlert && guard.isNeedToChase);
        Assert.True(Vector3.Distance(guard.GetComponent<NavMeshAgent>().destination, Player.transform.position) < 0.5f);

        // On the must-die level, a 1.5-second walk leaves the player at 0 health, and three
        // seconds later the failure screen shows.
        StartLevel(Constants.MustDieLevel);
        Walk(1.5f);
        EngineHost.RunSeconds(3f);
        Assert.Equal(0f, Player.GetComponent<HealthController>().health);
        Assert.Contains("LEVEL FAILED", Screen());
    }

    [Fact]
    public void WeaponsArePickedUpAndSwitchedAndBlowsAndBulletsHurtUntilDeath()
    {
        StartLevel(Constants.flameThrowerLevel);
        EngineHost.RunSeconds(1f);
        Walk(0.8f);
        Controller3DExample controls = Player.GetComponent<Controller3DExample>();
        Assert.True(controls.hasFireThrower);

        EngineHost.RunSeconds(4f);
        HealthController player = Player.GetComponent<HealthController>();
        // Four more seconds of standing cost health. The bar's fill is health over 100, so 85
        // health gives 0.85.
        Assert.True(player.health < 100f);
        Assert.Equal("PlayerHit", Player.GetComponent<AudioSource>().lastOneShot.name);
        Assert.Equal(player.health / 100f, Of<Image>("HealthBar").fillAmount);
        HealthController skeleton = Of<HealthController>("Skeleton(Clone)");
        Fire(0.3f);
        // 0.3 seconds of flame leaves the skeleton at exactly 50. A further second kills it, turns
        // off the BoxCollider under it and its AIController, and plays GuardDeath.
        Assert.Equal(50f, skeleton.health);
        Fire(1f);
        Assert.True(skeleton.isEnemyDead);
        Assert.False(skeleton.GetComponentInChildren<BoxCollider>().enabled);
        Assert.Equal("GuardDeath", skeleton.GetComponent<AudioSource>().lastOneShot.name);
        Assert.False(skeleton.GetComponent<AIController>().enabled);
        Click("SwitchGun");
        // SwitchGun clears the flamethrower flag and swaps the firing joystick's sprite to the one
        // named Gun.
        Assert.False(controls.hasFireThrower);
        Assert.Equal("Gun", Player.GetComponent<SwitchFiring>().joystickRotator.sprite.name);

        // The vampire comes at the player: knocked out, its body bursts into bats.
        Walk(1f);
        EngineHost.RunSeconds(2f);
        // Log captures what is logged during the attack, so any Error line from the vampire's
        // death or its bats fails the test.
        string log = Log(() =>
        {
            Click("Attack");
            EngineHost.RunSeconds(4f);
        });
        Assert.DoesNotContain("Error", log);
        Assert.True(Of<HealthController>("Vampire(Clone)").isEnemyDead);
        Assert.False(Of<HealthController>("Vampire(Clone)").enemyRenderer.enabled);
        // The burst is counted as exactly three AIControllers named Bat(Clone) among all those in
        // the scene.
        Assert.Equal(3, Array.FindAll(UnityEngine.Object.FindObjectsOfType<AIController>(), ai => ai.name == "Bat(Clone)").Length);

        // Backing off from the gunman, his bullets hit.
        EngineHost.PressKey(KeyCode.DownArrow, 1f);
        EngineHost.RunSeconds(0.5f);
        Assert.True(Player.GetComponent<Animator>().GetBool("hitReaction"));

        // A bat let down from its starting height starts its descent there.
        NavMeshAgent bat = Of<NavMeshAgent>("Bat(Clone)");
        Scenes.Obj("BatsDown").AddComponent<BatsSpawning>().BatsDown(1.2f, 1f, 5f, bat.gameObject);
        EngineHost.RunSeconds(0.15f);
        // Only the last number is checked: 0.15 seconds after the call, the bat's agent baseOffset
        // is 5, to three decimals.
        Assert.Equal(5f, bat.baseOffset, 3);
    }

    [Fact]
    public void AKnockedOutGuardDropsCashThatTheHudShowsAndTheWinSaves()
    {
        StartLevel(Constants.gunTutorial);
        int coins = PreferenceManager.getPlayerCoins();
        EngineHost.RunSeconds(6f);
        Walk(2f);
        EngineHost.RunSeconds(1.5f);
        Click("Attack");
        EngineHost.RunSeconds(0.5f);
        Assert.True(Of<HealthController>("Guard(Clone)").isEnemyDead);
        // A one-blow knockout pays 10; the guard's 25 drops at the player's feet and is taken.
        Assert.Contains("CriticalShot: Critical shot!", Screen());
        Assert.Contains("CashText: 35", Screen());
        Assert.Null(GameObject.Find("CashBonus(Clone)"));
        // He carries a gift: it drops where he fell a moment later, worth his 25 as well.
        EngineHost.RunSeconds(3f);
        Assert.Contains("CashText: 60", Screen());

        Walk(4f);
        EngineHost.RunSeconds(1f);
        Assert.Contains("LEVEL COMPLETE", Screen());
        Assert.Contains("Coins: 60", Screen());
        Assert.DoesNotContain("Bribe", Screen());
        // The saved coins must grow by 10 + 60 = 70, which is more than the 60 the win screen
        // shows.
        Assert.Equal(coins + 10 + 60, PreferenceManager.getPlayerCoins());
    }

    [Fact]
    public void TheFightTutorialWalksThroughItsStepsOnceAndIsSavedAsSeen()
    {
        StartLevel(Constants.fightTutorialLevel);
        EngineHost.RunSeconds(2.5f);
        Assert.Contains("TutorialMsg: Tap on Screen for sneak mode", Screen());
        Click("Sneak");
        Walk(2.9f);
        Assert.Contains("TutorialMsg: Tap on punch button.", Screen());
        Click("Attack");
        EngineHost.RunSeconds(3f);
        Walk(3.9f);
        Assert.Contains("TutorialMsg: Tap multiple time for combo.", Screen());
        Click("Attack");
        EngineHost.RunSeconds(0.6f);
        Click("Attack");
        EngineHost.RunSeconds(0.6f);
        // The tutorial's saved flag stays 0 through the combo and turns 1 only during the final
        // six-second walk.
        Assert.Equal(0, PreferenceManager.getFighttutorial());
        Walk(6f);
        Assert.Equal(1, PreferenceManager.getFighttutorial());
        EngineHost.RunSeconds(1f);
        Assert.Contains("LEVEL COMPLETE", Screen());

        // Seen once, the level plays without the tutorial: the guards watch for the player.
        StartLevel(Constants.fightTutorialLevel);
        EngineHost.RunSeconds(2.5f);
        Assert.DoesNotContain("Tap on Screen", Screen());
        Assert.True(Of<AIController>("Guard(Clone)").lineofsight.activeSelf);
    }

    // A super move tutorial up to its second step: the pickup on the way, then the ghosts come.
    static void PickUpAndMeetTheGhosts(int level, string pickUp, string next)
    {
        StartLevel(level);
        EngineHost.RunSeconds(2.5f);
        Assert.Contains("TutorialMsg: " + pickUp, Screen());
        // One second of walking reaches the pickup. Six more seconds give the ghosts time to come
        // and the next step's message time to show.
        Walk(1f);
        EngineHost.RunSeconds(6f);
        Assert.Contains("TutorialMsg: " + next, Screen());
    }

    [Fact]
    public void TheGunTutorialCallsTheGhostsAfterThePickupAndIsSavedWhenTheyAreDown()
    {
        PickUpAndMeetTheGhosts(Constants.superMoveTutorial, "Pick up the Gun", "Rotate Firing Joystick.");
        Assert.True(Constants.gunEquiped);
        Assert.True(Player.GetComponent<Controller3DExample>().gun.activeSelf);
        Assert.Equal(2, Constants.superMoveEnemyCount);
        // Two seconds of fire down both ghosts and save the tutorial. Unlike the skeleton above, a
        // dead ghost keeps its AIController enabled.
        Fire(2f);
        Assert.True(Of<HealthController>("Ghost1").isEnemyDead && Of<HealthController>("Ghost2").isEnemyDead);
        Assert.Equal(1, PreferenceManager.getSuperMovetutorial());
        Assert.True(Of<AIController>("Ghost1").enabled);

        StartLevel(Constants.superMoveTutorial);
        EngineHost.RunSeconds(2.5f);
        Assert.DoesNotContain("Pick up the Gun", Screen());
        // On a second start the pickup message is skipped, but Ghost1 is still placed.
        Assert.NotNull(GameObject.Find("Ghost1"));
    }

    [Fact]
    public void TheMagicMoveTutorialGivesTheStaffThenTheSuperMoveFreezesTheGhostsAndIsSaved()
    {
        PickUpAndMeetTheGhosts(Constants.MagicMoveTutoral, "Pick up the Magic Staff", "Press super move button. To freeze ghosts");
        Assert.True(Constants.isMagicStaffEquiped);
        Click("SuperMoveButton");
        // One press freezes both ghosts at once and saves the magic tutorial as seen.
        Assert.True(Of<AIController>("Ghost1").freezeMe && Of<AIController>("Ghost2").freezeMe);
        Assert.Equal(1, PreferenceManager.getMagicMovetutorial());
        Assert.True(Of<AIController>("Ghost1").enabled);

        // Unfrozen, still out of a punch's reach, the ghosts are hit by the staff's magic.
        EngineHost.RunSeconds(7.2f);
        // 7.2 seconds after the freeze, a single attack takes Ghost1 straight to 0 health.
        Click("Attack");
        Assert.Equal(0f, Of<HealthController>("Ghost1").health);
    }

    [Fact]
    public void ThePandaButtonBringsThePandaThatTheGuardsTurnOn()
    {
        StartLevel(Constants.pandaLevel);
        EngineHost.RunSeconds(4f);
        Assert.Contains("TutorialMsg: Press Panda Button for help", Screen());
        Click("PandaButton");
        Assert.True(Constants.isPandaAlive);
        EngineHost.RunSeconds(3f);
        HealthController ghost = Of<HealthController>("Ghost2");
        // Three seconds after the panda comes, Ghost2 has lost health and its agent heads for the
        // object tagged as the panda, within half a unit.
        Assert.True(ghost.health < 50f);
        Assert.True(Vector3.Distance(ghost.GetComponent<NavMeshAgent>().destination, GameObject.FindGameObjectWithTag(Constants.pandaTag).transform.position) < 0.5f);
    }

    [Fact]
    public void TheMustDieLaserKillsTheFirstTimeOnlyThenStandsAsideAndIsSaved()
    {
        StartLevel(Constants.MustDieLevel);
        // The cart tutorial must already read as seen when this level starts.
        Assert.Equal(1, PreferenceManager.getcarttutorial());
        Walk(1.5f);
        Assert.Equal(0f, Player.GetComponent<HealthController>().health);
        // Right after the killing walk the fence is drawn; Retry and Continue then play the level
        // again.
        Assert.True(Of<Renderer>("LaserFence(Clone)").enabled);
        EngineHost.RunSeconds(3f);
        Click("Retry");
        EngineHost.RunSeconds(1f);
        Click("Continue");
        Walk(4f);
        Assert.Equal(1, PreferenceManager.getMustDie());
        // The second attempt ends at full health, saves the must-die flag and takes the fence out
        // of the scene.
        Assert.Equal(100f, Player.GetComponent<HealthController>().health);
        Assert.Null(GameObject.Find("LaserFence(Clone)"));

        // Saved, the fence blinks as on any level, and stays where it is.
        StartLevel(Constants.MustDieLevel);
        // With the flag saved, 0.9 s of walking plus two seconds of waiting land on an off phase
        // of the blink.
        Walk(0.9f);
        EngineHost.RunSeconds(2f);
        Assert.False(Of<Renderer>("LaserFence(Clone)").enabled);
    }

    [Fact]
    public void ABribeSpendsCashOnlyWhenThereIsEnoughAndSendsTheGuardAway()
    {
        PreferenceManager.setPlayerCash(30);
        StartLevel(Constants.gunTutorial);
        EngineHost.RunSeconds(2f);
        Click("Bribe");
        // With 30 cash the bribe is refused with a message and the cash is untouched.
        Assert.Contains("BribeText: Not enough cash", Screen());
        Assert.Equal(30, PreferenceManager.getPlayerCash());

        PreferenceManager.setPlayerCash(80);
        Click("Bribe");
        // At 80 the bribe costs 50, leaving 30, and its button leaves the screen.
        Assert.Equal(30, PreferenceManager.getPlayerCash());
        Assert.DoesNotContain("Bribe [button]", Screen());
        EngineHost.RunSeconds(8f);
        // Eight seconds later the bribed guard stands within one unit of (-10, 0, 6).
        Assert.True(Vector3.Distance(Of<Transform>("Guard(Clone)").position, new Vector3(-10f, 0f, 6f)) < 1f);

        // With no guard left to take it, the bribe costs nothing.
        StartLevel(Constants.gunTutorial);
        // DestroyImmediate removes every enemy found by tag before the click, not at the end of a
        // frame.
        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY)) UnityEngine.Object.DestroyImmediate(enemy);
        Click("Bribe");
        // Cash is still the 30 left by the paid bribe.
        Assert.Equal(30, PreferenceManager.getPlayerCash());
    }

    [Fact]
    public void AGuardWithAnActivationDelayStartsTheChaseOnlyAfterIt()
    {
        StickManSpawnDef def = Scenes.Level(30, "Get out before the guard wakes");
        // One chasing guard marker at (3, 0, 0), held back by a 2-second activation delay,
        // replaces the level's positions.
        LevelPositionData spot = Scenes.Marker(def, "Guard", new Vector3(3f, 0f, 0f)).gameObject.AddComponent<LevelPositionData>();
        spot.is_need_to_chase = true;
        spot.ActivateAfter = 2f;
        def.positions = new[] { spot };
        StartLevel(30);
        NavMeshAgent guard = GameObject.FindWithTag(Constants.TANK3D_TAG_ENEMY).GetComponent<NavMeshAgent>();
        EngineHost.RunSeconds(2.5f);
        // At 2.5 s the guard's destination is still away from the player; by 4 s it is on him. The
        // chase therefore starts within that span.
        Assert.True(Vector3.Distance(guard.destination, Player.position) > 1f);
        EngineHost.RunSeconds(1.5f);
        Assert.True(Vector3.Distance(guard.destination, Player.position) < 0.5f);
    }

    // On the jet-ski a new touch turns the turret from where the finger went down; the
    // helicopter's cannon, off and on again, gets back the shots it was given.
    [Fact]
    public void TheTurretTurnsFromTheTouchAndACannonKeepsItsShotCount()
    {
        StartLevel(Constants.playerFireLevel);
        EngineHost.RunSeconds(5f);
        Transform turret = GameObject.Find("Turret").transform;
        Input.mousePosition = new Vector3(300f, 200f, 0f);
        EngineHost.PressKey(KeyCode.Mouse0, 0.1f);
        // Five seconds in, a 0.1-second press at (300, 200) leaves the turret at zero rotation.
        Assert.Equal(Vector3.zero, turret.eulerAngles);

        GenericCannonScript heli = Of<GenericCannonScript>("PoliceHelicopter");
        heli.planeMgShots = 3;
        // The copy is fired, turned off and on, then reset. resetCannon must give back the 3 shots
        // set on the helicopter before the copy was made.
        GenericCannonScript cannon = UnityEngine.Object.Instantiate(heli.gameObject).GetComponent<GenericCannonScript>();
        cannon.planeFire(GenericMovementScript.MovementType.PlaneStraight);
        EngineHost.RunSeconds(0.5f);
        cannon.gameObject.SetActive(false);
        cannon.gameObject.SetActive(true);
        cannon.resetCannon();
        Assert.Equal(3, cannon.planeMgShots);
    }

    // An animal that fears people (the villager made one), hit by the player out of its sight,
    // turns on the player.
    [Fact]
    public void AnAnimalHitOutOfSightTurnsOnThePlayer()
    {
        StartLevel(Constants.gunTutorial);
        AIController villager = Of<AIController>("Villager(Clone)");
        villager.enemyType.isCivilian = false;
        villager.tag = Constants.TANK3D_TAG_ENEMY;
        EngineHost.RunSeconds(1.5f);
        // The player is put at z -80, far from the villager, before the out-of-sight hit of 1
        // damage.
        Player.transform.position = new Vector3(0f, 0f, -80f);
        string log = Log(() =>
        {
            villager.GetComponent<HealthController>().getHitWithDamage(1f, 1, true);
            EngineHost.RunSeconds(1.5f);
        });
        Assert.DoesNotContain("NullReferenceException", log);
        // The turned animal's line-of-sight sprite must be red at 0.4 alpha, and the hit must log
        // no NullReferenceException.
        Assert.Equal(new Color(1f, 0f, 0f, 0.4f), villager.lineofsight.GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void HealthBonusesHealUpToTheFullBarOnly()
    {
        StartLevel(Constants.gunTutorial);
        HealthController player = Player.GetComponent<HealthController>();
        KillBonusManager kills = UnityEngine.Object.FindObjectOfType<KillBonusManager>();
        player.getHitWithDamage(50f, 0, true);
        Drop(kills.healthBonus, 20);
        // 50 + 20 gives 70 and a bar of 0.7. A further 50 would make 120 but stops at 100, with
        // the bar full.
        Assert.Equal(70f, player.health);
        Assert.Equal(0.7f, Of<Image>("HealthBar").fillAmount, 3);
        Drop(kills.healthBonus, 50);
        Assert.Equal(100f, player.health);
        Assert.Equal(1f, Of<Image>("HealthBar").fillAmount);
    }

    static void Drop(GameObject bonus, int value)
    {
        // The bonus is spawned at the player's position, and the 0.1 s lets it be collected before
        // the caller's assertions.
        UnityEngine.Object.Instantiate(bonus, Player.transform.position, Quaternion.identity).GetComponent<Bonus>().value = value;
        EngineHost.RunSeconds(0.1f);
    }
}
