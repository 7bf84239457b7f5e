// The gameplay scene's enemies, NPCs, hazards and bonuses: the prefabs StickManSpawnManager
// spawns (guards, gunman, vampire and its bats, skeleton, civilian, deer, laser fence, CCTV camera,
// search light, pistol), the scene pieces the combat, bonus and tutorial scripts look up, and the
// levels whose point is enemies or tutorials (2, 3, 4, 5, 7, 8, 19).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Wires the combat side of the gameplay scene onto the spawn manager, the HUD and the player,
    /// then calls SuperMoveTutorials and CombatPieces last. CombatPieces indexes spawn.enemyPrefabs
    /// at 1, 2 and 3 and appends to it, so it must run after this method fills that array. The
    /// player is found by tag and the tutorial by the object name "Tutorial", so both must already
    /// be in the scene, or the lookups fail with NullReferenceException.
    /// </summary>
    static partial void AddEnemyPrefabs(StickManSpawnManager spawn)
    {
        HudScript_old hud = spawn.HUDscript;
        Transform items = hud.hudItems.transform;
        GameObject player = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);
        tutorialScripts tutorial = GameObject.Find("Tutorial").GetComponent<tutorialScripts>();
        // One holy effect object is shared by KillBonusManager and AgentFiring below. Effect gives
        // it a one-second DestroyAfterTime.
        GameObject holy = Effect("HolyEffect");
        // The blood splat is not held in a field here; it is registered with EngineHost under the
        // name "BloodSplat".
        EngineHost.RegisterResource("BloodSplat", Effect("BloodSplat"));

        // This order fixes the prefabID values that Spot markers use: 0 guard, 1 gunman, 2
        // vampire, 3 skeleton, 4 villager. CombatPieces later appends the prisoner as index 5,
        // which level 3's Spot(yard, 5, …) depends on. Reordering this array changes which enemy
        // every level spawns.
        spawn.enemyPrefabs = new[] { Enemy("Guard").gameObject, Gunman(), Vampire(), Skeleton(), Villager() };
        // Keeps the civilian prefab already at index 0 and puts the deer at index 1, so a Walker
        // with civID 1 walks a deer. If civilianPrefabs is empty, the read of element 0 throws
        // IndexOutOfRangeException.
        spawn.civilianPrefabs = new[] { spawn.civilianPrefabs[0], Deer() };
        // Both fences blink 2 s on and 1.5 s off. Only the visible fence gets the "LaserFence"
        // tag.
        spawn.LaserFence = Laser(EngineHost.NewPrefab("LaserFence"), 2f, 1.5f);
        spawn.LaserFence.tag = "LaserFence";
        spawn.InvisibleLaserFence = Laser(EngineHost.NewPrefab("InvisibleLaserFence"), 2f, 1.5f);
        spawn.CCTVCamera = Watcher("CCTVCamera");
        spawn.SearchLight = Watcher("SearchLight");
        // Through Pickup, the pistol is tagged "gun" and is a trigger on the Ignore Raycast layer.
        spawn.GunPrefab = Pickup("Pistol", "gun");

        // Kills give their drops and count: the cash, health and time bonuses, the gifts.
        KillBonusManager kills = Obj("KillBonusManager").AddComponent<KillBonusManager>();
        kills.hud = hud;
        kills.HolyEffect = holy;
        kills.cashBonus = BonusPrefab("CashBonus", Bonus.BonusType.CASH);
        kills.healthBonus = BonusPrefab("HealthBonus", Bonus.BonusType.HEALTH);
        kills.TimeBonus = BonusPrefab("TimeBonus", Bonus.BonusType.TIME);
        // The three gift slots hold one shared prefab, which carries a CASH bonus.
        kills.gift1 = kills.gift2 = kills.gift3 = BonusPrefab("Gift", Bonus.BonusType.CASH);
        Audio(Obj("CriticalShotSound")).gameObject.tag = "CriticalShot";
        hud.CriticalShot.AddComponent<critical_shot>();
        // The alarm bar is an Image on the HUD items at (160, 640). It is held by a CoolDown on a
        // separate "AlarmMeter" object.
        Obj("AlarmMeter").AddComponent<CoolDown>().tempBar = Obj("AlarmBar", items, new Vector3(160f, 640f, 0f)).AddComponent<Image>();

        // The player picks bonuses up, and picks up and switches weapons.
        BonusPickup pickup = player.AddComponent<BonusPickup>();
        pickup.playerHealth = player.GetComponent<HealthController>();
        pickup.healthBar = hud.healthBar;
        pickup.hud = hud;
        pickup.cashPanel = hud.cashText.gameObject;
        // The energy label starts empty and is hidden just below.
        pickup.upTime = 1f;
        pickup.energyTarget = Obj("EnergyTarget", items, new Vector3(1150f, 640f, 0f));
        pickup.energyAdded = Label("EnergyAdded", items, new Vector3(1150f, 660f, 0f), "");
        pickup.energyAdded.gameObject.SetActive(false);
        Controller3DExample controls = player.GetComponent<Controller3DExample>();
        SwitchFiring weapons = player.AddComponent<SwitchFiring>();
        weapons.controller3D = controls;
        weapons.changeWeaponSFX = Audio(Obj("WeaponSwitchSound", player.transform));
        weapons.gunImage = new Sprite { name = "Gun" };
        weapons.bazookaImage = new Sprite { name = "FlameThrower" };
        // This one firing joystick object is handed to SwitchFiring, AgentFiring, StickManEscape
        // and every super move tutorial. It starts wrapped in Inactive.
        GameObject firing = Inactive(Obj("FiringJoystick", items, new Vector3(1100f, 200f, 0f)));
        weapons.joystickRotator = firing.AddComponent<Image>();
        // The joystick starts with the "Gun" sprite and the switch button with the "FlameThrower"
        // sprite.
        weapons.joystickRotator.sprite = weapons.gunImage;
        // A click runs weapons.SwitchGun. The button is hidden at once, and its Image becomes
        // SwitchFiring's switchButton.
        Button switchGun = Button("SwitchGun", items, new Vector3(1180f, 360f, 0f), weapons.SwitchGun);
        switchGun.gameObject.SetActive(false);
        weapons.switchButton = switchGun.GetComponent<Image>();
        weapons.switchButton.sprite = weapons.bazookaImage;
        AgentFiring agent = player.AddComponent<AgentFiring>();
        agent.gunLoadSound = player.GetComponent<AudioSource>();
        agent.switchGunButton = switchGun.gameObject;
        agent.HolyEffect = holy;
        // The player's gun, shown on the pistol pickup (AgentFiring) and fired by the firing
        // joystick (Controller3DExample); the super move button.
        StickManEscape escape = player.GetComponent<StickManEscape>();
        // Chained assignment: AgentFiring and StickManEscape hold the same joystick object.
        agent.firingJoyStick = escape.firingJoystick = firing;
        escape.switchGun = switchGun.gameObject;
        // One gun object, one unit ahead and 1.2 up, is shared by AgentFiring and the controller.
        // Gun builds its own bullet prefab, and its damage is then raised from Gun's default to
        // 25.
        agent.gun = controls.gun = Inactive(Obj("Gun", player.transform, new Vector3(0f, 1.2f, 1f)));
        Gun(controls.gun).damage = 25f;
        // The super move button's new Button calls controls.SuperMove on click.
        tutorial.SuperMoveButton.AddComponent<Button>().onClick.AddListener(controls.SuperMove);

        SuperMoveTutorials(tutorial, items, player, firing);
        CombatPieces(spawn);
    }

    // Triggers the guards see through: on the "Ignore Raycast" layer.
    const int IgnoreRaycast = 2;

    /// <summary>
    /// Adds a trigger BoxCollider with the given local center and size, moves the object to the
    /// Ignore Raycast layer, and returns the same object so callers can chain AddComponent. Calling
    /// it twice on one object adds a second box.
    /// </summary>
    static GameObject Sense(GameObject go, Vector3 center, Vector3 size)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.center = center;
        box.size = size;
        go.layer = IgnoreRaycast;
        return go;
    }

    /// <summary>
    /// Creates a named object at position, with a trigger box centred on its own pivot.
    /// </summary>
    static GameObject Sensor(string name, Transform parent, Vector3 position, Vector3 size)
    {
        return Sense(Obj(name, parent, position), Vector3.zero, size);
    }

    /// <summary>
    /// Every effect made here removes itself after one second through DestroyAfterTime.
    /// </summary>
    static GameObject Effect(string name)
    {
        GameObject effect = EngineHost.NewPrefab(name);
        effect.AddComponent<DestroyAfterTime>().waitTime = 1f;
        return effect;
    }

    /// <summary>
    /// A pickup is a tagged trigger box on the Ignore Raycast layer. The box keeps BoxCollider's
    /// default size.
    /// </summary>
    static GameObject Pickup(string name, string tag)
    {
        GameObject item = EngineHost.NewPrefab(name);
        item.tag = tag;
        item.layer = IgnoreRaycast;
        item.AddComponent<BoxCollider>().isTrigger = true;
        return item;
    }

    /// <summary>
    /// A bonus is an untagged pickup with its Bonus type set and a FruitEnergy whose energyValue is
    /// 0.
    /// </summary>
    static GameObject BonusPrefab(string name, Bonus.BonusType type)
    {
        GameObject bonus = Pickup(name, "Untagged");
        bonus.AddComponent<Bonus>().bonusType = type;
        bonus.AddComponent<FruitEnergy>().energyValue = 0f;
        return bonus;
    }

    // The plain guard made a fighter: he sees through his eyes and sight cone, chases, strikes with
    // his sword, drops his bonus and has the children the scripts find by name. Spawned enemies
    // wait for EnableEnemiesAndKids.
    static AIController Enemy(string name)
    {
        GameObject go = GuardPrefab();
        go.name = name;
        go.GetComponent<HealthController>().canGiveBonus = true;
        // The sword object moves to Ignore Raycast, like the sensors below.
        go.GetComponent<AttackAnimationEventReciever>().weapon.gameObject.layer = IgnoreRaycast;
        go.AddComponent<EnemyController>();
        go.AddComponent<bloodSpillScript>().bloodSpill = Obj("BloodSpill", go.transform);
        // Added disabled, so MoveToIdlePosition does nothing until another script enables it.
        go.AddComponent<MoveToIdlePosition>().enabled = false;
        AIController ai = go.GetComponent<AIController>();
        // These are the plain guard's values. Gunman later overrides type and sight distance on
        // the object it gets back.
        ai.type = AIController.animationType.sword;
        ai.RaycastSightDistance = 10f;
        ai.SneakThreshHold = 1.5f;
        // Sight box centred at (0, 1, 2.5) with size (4, 2, 6). It spans x −2..2, y 0..2 and z
        // −0.5..5.5, so it reaches 5.5 units ahead and half a unit behind. If the guard has no
        // EnemyPetrol, GetComponent gives null for petrol.
        Sense(ai.lineofsight, new Vector3(0f, 1f, 2.5f), new Vector3(4f, 2f, 6f)).AddComponent<enemySightDetection>().petrol = go.GetComponent<EnemyPetrol>();
        // The guard prefab must have a child named "tutorialCollider"; otherwise Find returns null
        // and .gameObject throws.
        Sense(go.transform.Find("tutorialCollider").gameObject, Vector3.up, new Vector3(3f, 2f, 3f)).AddComponent<tutorialEnemyCatch>();
        // An 8 × 8 box centred one unit up, so the cool-down sensor reaches 4 units each way
        // around the guard.
        Sense(Obj("Cool Down Sensor", go.transform), Vector3.up, new Vector3(8f, 2f, 8f)).AddComponent<CoolDownEnemyScript>();
        return ai;
    }

    // A guard who shoots from a distance: his gun fires bullets that hurt whoever they hit.
    static GameObject Gunman()
    {
        // Built on Enemy, so the gunman keeps the guard's sensors, sword and bonus drop. The
        // changes below turn him into a shooter who attacks from 8 units and sees 20.
        AIController ai = Enemy("Gunman");
        ai.type = AIController.animationType.fire;
        ai.RaycastSightDistance = 20f;
        ai.enemyType.is_firing = true;
        ai.enemyType.AttackThreshHold = 8f;
        // The muzzle sits 1.2 up and one unit ahead. Its gun does 5 damage with gunFireRate 0.01.
        FireController gun = ai.fireController = Gun(Obj("Muzzle", ai.transform, new Vector3(0f, 1.2f, 1f)));
        gun.damage = 5f;
        gun.gunFireRate = 0.01f;
        return ai.gameObject;
    }

    // A gun at its muzzle: its bullets fly ahead and hurt whoever they hit.
    static FireController Gun(GameObject muzzle)
    {
        // Each Gun call makes new Bullet and Shell prefabs, so the player's gun and the gunman's
        // gun have separate bullets. CombatPieces reaches the gunman's bullet through
        // rocketConstant.gameObject.
        GameObject bullet = EngineHost.NewPrefab("Bullet");
        bullet.AddComponent<Rigidbody>();
        bullet.AddComponent<BoxCollider>().size = Vector3.one * 0.2f;
        bullet.AddComponent<BulletController>();
        GameObject shell = EngineHost.NewPrefab("Shell");
        shell.AddComponent<Rigidbody>();
        shell.AddComponent<DestroyShells>();
        FireController gun = muzzle.AddComponent<FireController>();
        // The bullet's ConstantForce is what FireController stores as rocketConstant; the bullet
        // object is reached only through it.
        gun.rocketConstant = bullet.AddComponent<ConstantForce>();
        gun.shell = shell;
        gun.shellPos = muzzle;
        // Bullets leave at speed 12, and OverrideDamage is switched on for every gun built here.
        gun.bulletSpeed = 12f;
        gun.OverrideDamage = true;
        gun.firingSound = Audio(muzzle);
        // The firing sound comes from an AudioSource added on the muzzle object.
        return gun;
    }

    // A vampire: killed, his body bursts into a cloud of bats that fly at the player.
    static GameObject Vampire()
    {
        AIController ai = Enemy("Vampire");
        ai.enemyType.isVampire = true;
        ai.gameObject.AddComponent<MeshExploder>();
        HealthController health = ai.GetComponent<HealthController>();
        health.objMesh = Obj("Body", ai.transform);
        // The bat cloud sits one unit up and starts wrapped in Inactive. HealthController holds it
        // together with the "Body" mesh object.
        health.batsCloud = Inactive(Obj("BatsCloud", ai.transform, Vector3.up));
        BatsSpawning bats = ai.gameObject.AddComponent<BatsSpawning>();
        // The bat template is another full Enemy that is enabled at once and animated as an
        // Animal.
        AIController bat = Enemy("Bat");
        bat.enabled = true;
        bat.type = AIController.animationType.Animal;
        bats.Bat = bat.gameObject;
        // Three spots, matching level 19's vampire batCount of 3. With x = i − 1 they sit at x −1,
        // 0 and 1, one unit ahead.
        bats.batsData = new BatData[3];
        for (int i = 0; i < bats.batsData.Length; i++)
        {
            BatData spot = bats.batsData[i] = Obj("BatSpot" + (i + 1), ai.transform, new Vector3(i - 1f, 0f, 1f)).AddComponent<BatData>();
            // Each spot gets an empty Target_Tag, is not a firing enemy, and has a run threshold
            // of 6.
            spot.Target_Tag = "";
            spot.is_firing_enemy = false;
            spot.runThreshold = 6f;
        }
        return ai.gameObject;
    }

    static GameObject Skeleton()
    {
        AIController ai = Enemy("Skeleton");
        ai.enemyType.isSkeleton = true;
        // The skull object sits 1.8 up, and HealthController holds its RemoveSkeletonHead.
        ai.GetComponent<HealthController>().skeletonHead = Obj("Skull", ai.transform, new Vector3(0f, 1.8f, 0f)).AddComponent<RemoveSkeletonHead>();
        return ai.gameObject;
    }

    // A civilian who runs off, away from where he faced, once he sees the player.
    static GameObject Villager()
    {
        AIController ai = Enemy("Villager");
        // Retagging moves the villager from the enemy tag to the civilian tag.
        ai.tag = Constants.TANK3D_TAG_CIVILIAN;
        ai.enemyType.isCivilian = ai.enemyType.isHumanFearingAnimal = true;
        ai.runawayDest = Obj("RunAwayPoint", ai.transform, new Vector3(0f, 0f, -8f));
        return ai.gameObject;
    }

    // A deer grazing on its walk; when the player comes within its range it runs for the
    // "animalTarget".
    static GameObject Deer()
    {
        GameObject deer = EngineHost.NewPrefab("Deer");
        deer.tag = "Animal";
        deer.layer = IgnoreRaycast;
        NavMeshAgent agent = deer.AddComponent<NavMeshAgent>();
        // The agent and the patrol both start disabled. Their point lists are empty arrays rather
        // than null.
        agent.enabled = false;
        AnimalsRunAway flee = deer.AddComponent<AnimalsRunAway>();
        flee.agent = agent;
        flee.rangeCollider = deer.AddComponent<SphereCollider>();
        flee.rangeCollider.isTrigger = true;
        ((SphereCollider)flee.rangeCollider).radius = 3f;
        CivilianAI ai = deer.AddComponent<CivilianAI>();
        // One Animator is shared by the flee script and CivilianAI.
        ai.Anim = flee.anim = deer.AddComponent<Animator>();
        ai.help = Audio(deer);
        ai.points = new Transform[0];
        ai.petrol = deer.AddComponent<CivilianPetrol>();
        ai.petrol.enabled = false;
        ai.petrol.points = new Transform[0];
        return deer;
    }

    // A beam that blinks on and off; while it is on, a player inside it is caught.
    static GameObject Laser(GameObject go, float onTime, float offTime)
    {
        // The object is turned in place into a visible trigger on Ignore Raycast, with blink times
        // and player detection, and the same object is returned.
        go.layer = IgnoreRaycast;
        go.AddComponent<MeshRenderer>();
        go.AddComponent<BoxCollider>().isTrigger = true;
        DoneLaserBlinking blink = go.AddComponent<DoneLaserBlinking>();
        blink.onTime = onTime;
        blink.offTime = offTime;
        go.AddComponent<DoneLaserPlayerDetection>();
        return go;
    }

    // A camera or a search light on a wall: its view sweeps a strip of floor in front of it, now
    // there, now away.
    static GameObject Watcher(string name)
    {
        GameObject watcher = EngineHost.NewPrefab(name);
        watcher.AddComponent<MeshRenderer>();
        // The View child is a laser of its own that blinks 3 s on and 2 s off. It is scaled to 2 ×
        // 2 × 4 and sits one up and two ahead.
        Laser(Obj("View", watcher.transform, new Vector3(0f, 1f, 2f)), 3f, 2f).transform.localScale = new Vector3(2f, 2f, 4f);
        return watcher;
    }

    // The super move, magic move and panda tutorials: supermoveintroduction on three scene objects,
    // the ghosts they call up and the panda that comes to help.
    static void SuperMoveTutorials(tutorialScripts tutorial, Transform items, GameObject player, GameObject firing)
    {
        Transform root = Obj("SuperMoveTutorials").transform;
        GameObject ghosts = Inactive(Obj("SuperMoveEnemies", root));
        Transform target = Obj("SuperMoveTarget", root, new Vector3(0f, 0f, 7f)).transform;
        // The ghost template is enabled and set up once; Instantiate below copies its health, drop
        // and disabled superMoveFollow into each ghost. The template itself is not placed under
        // "SuperMoveEnemies".
        AIController ghost = Enemy("Ghost");
        ghost.enabled = true;
        ghost.gameObject.AddComponent<GhostAirMovement>().upperLimit = 1f;
        HealthController health = ghost.GetComponent<HealthController>();
        health.health = 50f;
        health.dropType = Bonus.BonusType.CASH;
        health.dropValue = 10;
        health.superfollow = ghost.gameObject.AddComponent<superMoveFollow>();
        health.superfollow.enabled = false;
        GameObject[] enemies = new GameObject[2];
        for (int i = 0; i < enemies.Length; i++)
        {
            enemies[i] = Object.Instantiate(ghost.gameObject, ghosts.transform);
            enemies[i].name = "Ghost" + (i + 1);
            // x = i·6 − 3 gives −3 for the first ghost and 3 for the second. Both stand at z 12
            // and are turned 180° to face the player's side.
            enemies[i].transform.position = new Vector3(i * 6f - 3f, 0f, 12f);
            enemies[i].transform.rotation = Quaternion.Euler(0f, 180f, 0f);
            // Each copy's own superMoveFollow gets the target. The template's superMoveFollow
            // keeps none.
            enemies[i].GetComponent<superMoveFollow>().target = target;
        }
        // The panda starts wrapped in Inactive; the button's lambda activates it.
        GameObject panda = Inactive(Obj("Panda", root, new Vector3(1.5f, 0f, 1f)));
        panda.tag = Constants.pandaTag;
        // Called, the panda fights beside the player: not in its way.
        CapsuleCollider pandaBody = panda.AddComponent<CapsuleCollider>();
        // A capsule raised one unit so that it covers the body.
        pandaBody.center = Vector3.up;
        pandaBody.isTrigger = true;
        panda.AddComponent<NavMeshAgent>();
        panda.AddComponent<Animator>();
        Audio(panda);
        panda.AddComponent<HealthController>().health = 200f;
        panda.AddComponent<PandaController>();
        // The panda button and its hint label both start wrapped in Inactive. The panda tutorial
        // holds them.
        GameObject pandaButton = Inactive(Button("PandaButton", items, new Vector3(940f, 120f, 0f), () => panda.SetActive(true)).gameObject);
        GameObject pandaHand = Inactive(Label("PandaHand", items, new Vector3(940f, 200f, 0f), "Tap the panda button").gameObject);

        SuperMoveEnemiesManager manager = Obj("SuperMoveEnemiesManager", root).AddComponent<SuperMoveEnemiesManager>();
        // All three tutorials share the same ghost group, ghost copies, player and firing
        // joystick.
        supermoveintroduction gunTutorial = SuperMove(Inactive(Obj("GunFiringTutorial", root)), tutorial, ghosts, enemies, player, firing);
        supermoveintroduction magicTutorial = SuperMove(Inactive(Obj("MagicMoveTutorial", root)), tutorial, ghosts, enemies, player, firing);
        magicTutorial.isSuperMoveTutorail = true;
        // The magic staff: shown by the magic move tutorial, taken on touch.
        magicTutorial.gunColliders = Inactive(Sensor("MagicStaff", magicTutorial.transform, new Vector3(0f, 1f, 4f), Vector3.one));
        // The tag is how the pickup is recognised as the magic staff.
        magicTutorial.gunColliders.tag = "MagicStaff";
        // Always on, so as one of the super move tutorials: the gun tutorial's branch leaves it alone.
        supermoveintroduction pandaTutorial = SuperMove(Obj("PandaTutorial", root), tutorial, ghosts, enemies, player, firing);
        pandaTutorial.isPandaTutorial = pandaTutorial.isSuperMoveTutorail = true;
        pandaTutorial.pandaButton = pandaButton;
        pandaTutorial.pandaButtonTutorialHand = pandaHand;
        // Chained: the panda tutorial's firingTutorial and the manager's GunFiringTutorial are the
        // same object.
        pandaTutorial.firingTutorial = manager.GunFiringTutorial = gunTutorial.gameObject;
        manager.SuperMoveTutorial = magicTutorial.gameObject;
        // The panda button's own tutorial, on the level before the panda level.
        PandaTutorial pandaIntro = pandaTutorial.gameObject.AddComponent<PandaTutorial>();
        pandaIntro.playerController = pandaTutorial.playerController;
        pandaIntro.tutorialText = tutorial.TutorialMsg;
        pandaIntro.pandaButton = pandaButton;
        pandaIntro.pandaButtonTutorialHand = pandaHand;
        // The buttons listed here are the attack, jump and sneak controls; punch is set on its own
        // line below.
        pandaIntro.buttonList = new List<GameObject> { tutorial.AttackButton, tutorial.JumpButton, tutorial.sneakPad };
        pandaIntro.punchButton = tutorial.HandFightButton;
    }

    /// <summary>
    /// Adds a tutorial component to go and fills it from the scene's tutorial objects, so the three
    /// tutorials differ only by the flags their callers set afterwards.
    /// </summary>
    static supermoveintroduction SuperMove(GameObject go, tutorialScripts tutorial, GameObject ghosts, GameObject[] enemies, GameObject player, GameObject firing)
    {
        supermoveintroduction intro = go.AddComponent<supermoveintroduction>();
        intro.isTutorial = true;
        intro.supermoveEnemies = ghosts;
        intro.enemies = enemies;
        intro.TutorialMsg = tutorial.TutorialMsg;
        intro.playerController = player.GetComponent<Controller3DExample>();
        intro.joystick = tutorial.Joystick.GetComponent<CNJoystick>();
        intro.firingJoystick = firing;
        intro.SuperMoveButton = tutorial.SuperMoveButton;
        intro.SuperMovePointer = tutorial.SuperMoveHand;
        intro.HandAnim = tutorial.gunFireRotateHand;
        intro.rotateAround = tutorial.rotateAround;
        intro.punchButton = tutorial.HandFightButton;
        intro.kickButton = tutorial.KickFightButton;
        intro.spearButton = tutorial.spearButton;
        // The tutorial areas: nothing but markers that the tutorial turns on and off.
        intro.gunCollider = intro.gunColliders = intro.gunPickUpColliders = intro.forcedTutorialColliders = intro.tutorialCollider = intro.SuperMoveCollider
            = Inactive(Obj("TutorialArea", go.transform));
        return intro;
    }

    // ---- the levels ----

    static partial void AddEnemyLevels()
    {
        // Two ID 0 guards stand at z 7 and z 15. The first has 50 health and drops 20 cash; the
        // second has 100 health and drops 20 health. The escape point is at z 24.
        StickManSpawnDef fight = Level(Constants.fightTutorialLevel, "Sneak up on the two guards, knock them out and get away.", 24f);
        fight.positions = new[] { Spot(fight, 0, new Vector3(0f, 0f, 7f), 50f, Bonus.BonusType.CASH, 20), Spot(fight, 0, new Vector3(0f, 0f, 15f), 100f, Bonus.BonusType.HEALTH, 20) };
        fight.TutorialColliderObj = Obj("FightTutorialEnd", fight.transform);
        Sensor("Checkpoint", fight.TutorialColliderObj.transform, new Vector3(0f, 1f, 21f), new Vector3(6f, 2f, 1f)).AddComponent<tutorialEnemyCatch>();

        StickManSpawnDef yard = Level(Constants.gunTutorial, "Get past the patrolling guard: knock him out, or bribe him to look away.", 22f);
        LevelPositionData patrol = Spot(yard, 0, new Vector3(-4f, 0f, 10f), 50f, Bonus.BonusType.CASH, 25);
        patrol.runThreshold = 3f;
        // The guard patrols between his own marker at x −4 and PatrolEnd at x 4, both at z 10.
        patrol.gameObject.AddComponent<PetrolPositions>().PetrolPositionsList = new[] { patrol.transform, Marker(yard, "PatrolEnd", new Vector3(4f, 0f, 10f)) };
        // The patrol must stay at index 0: CombatLevelPieces appends the prisoner after these and
        // gives positions[0] the gift. The second spot uses the villager, ID 4.
        yard.positions = new[] { patrol, Spot(yard, 4, new Vector3(-2f, 0f, 7f), 100f, Bonus.BonusType.NONE, 0) };
        // civID 0 walks the scene's first civilian and civID 1 the deer, following the
        // civilianPrefabs order.
        yard.civilians = new[] { Walker(yard, 0, new Vector3(-7f, 0f, 16f), new Vector3(-3f, 0f, 19f)), Walker(yard, 1, new Vector3(3f, 0f, 4f), new Vector3(5f, 0f, 6f)) };
        // YardProps becomes the level's TutorialColliderObj, and CombatLevelPieces later places
        // the gun pickup area under it.
        Transform props = (yard.TutorialColliderObj = Obj("YardProps", yard.transform)).transform;
        Obj("Meadow", props, new Vector3(15f, 0f, 25f)).tag = "animalTarget";

        // The super move, magic move and panda levels meet the scene's ghosts (SuperMoveTutorials).
        StickManSpawnDef gun = Level(Constants.superMoveTutorial, "Pick up the gun and deal with the ghosts.", 20f);
        gun.gun = Marker(gun, "GunSpot", new Vector3(0f, 0f, 4f));
        StickManSpawnDef magic = Level(Constants.MagicMoveTutoral, "Pick up the magic staff and freeze the ghosts.", 20f);
        // Magic level values: freezeRange 12 and magicRange 4.
        magic.freezeRange = 12f;
        magic.magicRange = 4f;
        Level(Constants.pandaLevel, "Call the panda to help you against the ghosts.", 20f);

        StickManSpawnDef lasers = Level(Constants.MustDieLevel, "Time your run through the laser fence, past the camera and the search light.", 16f);
        Transform laser = Marker(lasers, "Laser", new Vector3(0f, 1f, 5f));
        // The marker is scaled to 8 × 3 × 0.3 and blinks 2 s on and 1.5 s off, the same times as
        // the fence prefabs.
        laser.localScale = new Vector3(8f, 3f, 0.3f);
        DoneLaserBlinking timing = laser.gameObject.AddComponent<DoneLaserBlinking>();
        timing.onTime = 2f;
        timing.offTime = 1.5f;
        lasers.LaserPositions = new[] { laser };
        lasers.CameraPositions = new[] { Marker(lasers, "Camera", new Vector3(4f, 0f, 10f)) };
        // Yaw −90 faces −x and yaw 90 faces +x. The camera at x 4 and the search light at x −4
        // therefore face each other across the path at z 10 and z 13.
        lasers.CameraPositions[0].rotation = Quaternion.Euler(0f, -90f, 0f);
        lasers.SearchLightPositions = new[] { Marker(lasers, "SearchLight", new Vector3(-4f, 0f, 13f)) };
        lasers.SearchLightPositions[0].rotation = Quaternion.Euler(0f, 90f, 0f);

        StickManSpawnDef flames = Level(Constants.flameThrowerLevel, "Take the flame thrower and fight your way past the undead and the gunman.", 24f);
        // IDs 3, 2 and 1 are the skeleton, vampire and gunman, by the enemyPrefabs order.
        LevelPositionData skeleton = Spot(flames, 3, new Vector3(-3f, 0f, 8f), 100f, Bonus.BonusType.CASH, 15);
        skeleton.runThreshold = 7f;
        LevelPositionData vampire = Spot(flames, 2, new Vector3(4f, 0f, 11f), 50f, Bonus.BonusType.NONE, 0);
        vampire.is_Vampire = true;
        vampire.batCount = 3;
        vampire.runThreshold = 6f;
        LevelPositionData gunman = Spot(flames, 1, new Vector3(0f, 0f, 18f), 100f, Bonus.BonusType.TIME, 30);
        // Run thresholds of 7, 6 and 12 are set per enemy; the gunman's is the largest.
        gunman.runThreshold = 12f;
        flames.positions = new[] { skeleton, vampire, gunman };
        flames.TutorialColliderObj = Obj("FlameThrowerProps", flames.transform);
        // The flame thrower pickup is recognised by its "fireThrow" tag.
        Sensor("FlameThrower", flames.TutorialColliderObj.transform, new Vector3(0f, 1f, 3f), Vector3.one).tag = "fireThrow";
    }

    /// <summary>
    /// Places the level's escape checkpoint straight ahead at z = escapeAhead.
    /// </summary>
    static StickManSpawnDef Level(int n, string objective, float escapeAhead)
    {
        StickManSpawnDef def = Level(n, objective);
        def.EscapeCheckPint.position = new Vector3(0f, 0f, escapeAhead);
        return def;
    }

    // An enemy's marker, facing the player's start.
    static LevelPositionData Spot(StickManSpawnDef def, int prefabID, Vector3 at, float health, Bonus.BonusType drop, int value)
    {
        // The name takes the number from def's current child count, which keeps names distinct as
        // long as each Marker ends up under def.
        LevelPositionData spot = Marker(def, "Enemy" + def.transform.childCount, at).gameObject.AddComponent<LevelPositionData>();
        spot.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        spot.prefabID = prefabID;
        spot.health = health;
        spot.dropType = drop;
        spot.dropValue = value;
        return spot;
    }

    // A civilian (or an animal) walking at random between its marker and another point.
    static CivilianData Walker(StickManSpawnDef def, int civID, Vector3 at, Vector3 to)
    {
        // The walker's first point is its own marker, so it walks between where it starts and the
        // "WalkTo" marker.
        CivilianData walker = Marker(def, "Civilian" + def.transform.childCount, at).gameObject.AddComponent<CivilianData>();
        walker.civID = civID;
        walker.isRandomMovement = true;
        walker.points = new[] { walker.transform, Marker(def, "WalkTo" + def.transform.childCount, to) };
        return walker;
    }
}
