// Combat pieces of the gameplay scene, for the enemy, combat and weapon scripts:
// level 2's ladder, level 3's prisoner who calls the guard, its gun tutorial area, its bribe button
// and the guard's gift, level 9's burning barrels, level 19's monster room, gas cylinder and cover
// wall (the gunman's bullets vanish at walls), and level 20's police helicopter that follows the
// player and fires at him.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    static void CombatPieces(StickManSpawnManager spawn)
    {
        GameObject player = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);

        // A prisoner who eats in his cell and, when hit, calls the guards the level names.
        AIController prisoner = Enemy("Prisoner");
        prisoner.enemyType.isCivilian = true;
        EnemyDefualtAnimation pose = prisoner.gameObject.AddComponent<EnemyDefualtAnimation>();
        pose.anim = prisoner.Anim;
        pose.AI = prisoner;
        spawn.enemyPrefabs = spawn.enemyPrefabs.Concat(new[] { prisoner.gameObject }).ToArray();

        GameObject bullet = spawn.enemyPrefabs[1].GetComponent<AIController>().fireController.rocketConstant.gameObject;
        GameObject body = Obj("Body", bullet.transform);
        body.AddComponent<MeshRenderer>();
        Trigger("Tip", bullet.transform, new Vector3(0f, 0f, 0.2f), Vector3.one * 0.2f).AddComponent<BulletCheck>().body = body;

        spawn.FireStuff = new[] { FireProp("BurningBarrel", new Vector3(1f, 1.2f, 1f)), FireProp("BurningCrate", new Vector3(1.5f, 1f, 1.5f)) };

        // Level 3's bribe button, on the HUD that the result screen hides.
        Transform yard = Obj("YardButtons", spawn.HUDscript.hudItems.transform).transform;
        yard.gameObject.AddComponent<EnableLevelEscape>().levelToEscape = Constants.gunTutorial;
        shoutScript shout = Button("Bribe", yard, new Vector3(1060f, 240f, 0f), null).gameObject.AddComponent<shoutScript>();
        shout.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(shout.OnShoutPressed);
        shout.Position = Obj("GuardRestPoint", null, new Vector3(-10f, 0f, 6f)).transform;
        shout.ShoutSprite = Obj("ShoutSprite", shout.transform, shout.transform.position);
        shout.BribeText = Inactive(Label("BribeText", yard, new Vector3(640f, 300f, 0f), "Not enough cash for a bribe").gameObject);

        MonsterRoom(spawn);
        GasCylinder(player, spawn.HUDscript.hudItems.transform);
        Helicopter(player);
    }

    static GameObject FireProp(string name, Vector3 size)
    {
        GameObject fire = Sense(EngineHost.NewPrefab(name), Vector3.up * size.y / 2f, size);
        fire.AddComponent<ParticleSystem>();
        fire.AddComponent<fire_collision>().set_damage = 10f;
        return fire;
    }

    // Level 19's crypt beside the corridor: walking in raises its skeletons and zombies and opens
    // the coffins, out of which the vampires come.
    static void MonsterRoom(StickManSpawnManager spawn)
    {
        CheckPlayerEnterRoom room = Inactive(Trigger("MonsterRoom", null, new Vector3(-8f, 1f, 14f), new Vector3(4f, 2f, 6f))).AddComponent<CheckPlayerEnterRoom>();
        room.levelToCome = Constants.flameThrowerLevel;
        room.skeletonParent = Monsters("Skeleton", room.transform, spawn.enemyPrefabs[3], new Vector3(-9f, 0f, 16f), new Vector3(-7f, 0f, 16.5f));
        room.ZombieParent = Monsters("Zombie", room.transform, Zombie(), new Vector3(-9f, 0f, 13f), new Vector3(-7f, 0f, 13.5f));
        VampireComeOutFromCoffin coffins = (room.vampireParent = Obj("Coffins", room.transform).AddComponent<VampireComeOutFromCoffin>());
        coffins.lids = new GameObject[2];
        coffins.vampires = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            Vector3 at = new Vector3(i * 3f - 9.5f, 0f, 11.5f);
            coffins.lids[i] = Obj("CoffinLid" + (i + 1), coffins.transform, at + Vector3.up);
            coffins.vampires[i] = Inactive(Monster(spawn.enemyPrefabs[2], coffins.transform, "Vampire" + (i + 1), at));
        }
        room.gameObject.SetActive(true);
    }

    static GameObject Monsters(string kind, Transform room, GameObject prefab, params Vector3[] at)
    {
        GameObject group = Inactive(Obj(kind + "s", room));
        for (int i = 0; i < at.Length; i++) Monster(prefab, group.transform, kind + (i + 1), at[i]);
        return group;
    }

    // A monster of the scene: it wakes chasing the player.
    static GameObject Monster(GameObject prefab, Transform parent, string name, Vector3 at)
    {
        AIController ai = Object.Instantiate(prefab, parent).GetComponent<AIController>();
        ai.name = name;
        ai.transform.position = at;
        ai.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        ai.enabled = ai.isNeedToChase = true;
        ai.runThreshold = 8f;
        return ai.gameObject;
    }

    // A zombie groans one of its clips after another.
    static GameObject Zombie()
    {
        AIController ai = Enemy("Zombie");
        ai.enemyType.Shamble = 1.5f;
        ZombiesSoundChange voice = ai.enemyVocal = Obj("Voice", ai.transform).AddComponent<ZombiesSoundChange>();
        voice.source = Audio(voice.gameObject);
        voice.clips = new[] { new AudioClip("Groan1", 2f), new AudioClip("Groan2", 3f) };
        voice.changeAfter = 4f;
        return ai.gameObject;
    }

    // Level 19's gas cylinder: the HUD button drops it at the player; when its count is out every
    // guard and monster is down.
    static void GasCylinder(GameObject player, Transform items)
    {
        gasCylinderScript gas = Obj("GasCylinderControl").AddComponent<gasCylinderScript>();
        Audio(gas.gameObject);
        gas.ClockTick = new AudioClip("ClockTick", 0.2f);
        gas.Player = player;
        gas.GasCylinder = EngineHost.NewPrefab("GasCloud");
        gas.GasCylinder.AddComponent<ParticleSystem>();
        gas.CylinderSprite = Button("GasCylinder", items, new Vector3(1060f, 360f, 0f), () => gas.SendMessage("UseCylinder")).gameObject;
        gas.CylinderSprite.AddComponent<EnableLevelEscape>().levelToEscape = Constants.flameThrowerLevel;
        gas.timePanel = Inactive(Obj("GasTimer", items, new Vector3(640f, 520f, 0f)));
        gas.Remtime = gas.timePanel.AddComponent<TextMesh>();
    }

    // Level 20's police helicopter over the bay: it follows the player and opens fire once he
    // comes within range.
    static void Helicopter(GameObject player)
    {
        player.AddComponent<PlayerScript_old>();
        GameObject sky = Obj("Level20Sky");
        sky.AddComponent<EnableLevelEscape>().levelToEscape = Constants.playerFireLevel;
        GameObject heli = Inactive(Obj("PoliceHelicopter", sky.transform, new Vector3(12f, 8f, 44f)));
        AI chase = heli.AddComponent<AI>();
        chase.target = player.transform;
        chase.self = heli.AddComponent<NavMeshAgent>();
        chase.self.speed = 1.5f;
        chase.self.stoppingDistance = 5f;
        heli.AddComponent<GenericMovementScript>().fireRange = 14f;
        GenericCannonScript gun = heli.AddComponent<GenericCannonScript>();
        gun.Muzzle = Inactive(Obj("MuzzleFlash", heli.transform, new Vector3(12f, 7.5f, 45f)));
        gun.fireTransform = gun.Muzzle.transform;
        gun.damage = 1;
        gun.fireRate = 2f;
        gun.fireSound = Sound(heli, "MachineGun", 0.3f);
        heli.SetActive(true);
    }

    // Runs after every level is defined: additions to levels 2, 3, 9 and 19.
    static void CombatLevelPieces()
    {
        // Level 2: a ladder comes down the wall by the exit until its foot reaches the ground mark.
        Transform fight = levels[Constants.fightTutorialLevel].TutorialColliderObj.transform;
        LadderUpDown ladder = Obj("Ladder", fight, new Vector3(5f, 5f, 22f)).AddComponent<LadderUpDown>();
        ladder.speed = 0.5f;
        Trigger("LadderFoot", ladder.transform, new Vector3(5f, 3.6f, 22f), Vector3.one * 0.3f).tag = "CubetoCollide";
        Trigger("LadderStop", fight, new Vector3(5f, 0f, 22f), new Vector3(1f, 0.2f, 1f)).AddComponent<ColliderChecker>().lvl2ColObject = ladder.gameObject;
        levels[Constants.fightTutorialLevel].Floors = new[] { 0 };

        // Level 3: the prisoner in his cell reports to the patrolling guard (ENEMY_ID 1), who
        // comes to the cell door; the gun tutorial's pickup area.
        StickManSpawnDef yard = levels[Constants.gunTutorial];
        LevelPositionData prisoner = Spot(yard, 5, new Vector3(8f, 0f, 14f), 100f, Bonus.BonusType.NONE, 0);
        prisoner.hasAlertAI = prisoner.canReportToGuards = true;
        prisoner.guardsIDs = new[] { 1 };
        prisoner.targetCellposition = Marker(yard, "CellDoor", new Vector3(6f, 0f, 12f));
        EnemyDefualtAnimation pose = prisoner.AnimationState = prisoner.gameObject.AddComponent<EnemyDefualtAnimation>();
        pose.isInSomestate = pose.WaitToAttack = true;
        pose.isAttackingEnemy = pose.lineOfSight = false;
        pose.AnimationStates = EnemyDefualtAnimation.Animations_.Eating;
        yard.positions = yard.positions.Concat(new[] { prisoner }).ToArray();
        yard.positions[0].have_gift = true;
        GameObject gunArea = Trigger("GunPickup", yard.TutorialColliderObj.transform, new Vector3(-6f, 1f, 3f), Vector3.one);
        gunArea.AddComponent<gunpickup>().guncollider = Inactive(Trigger("GunCollider", gunArea.transform, new Vector3(-6f, 1f, 3f), new Vector3(3f, 2f, 3f)));

        // Level 9: burning barrels and crates along the factory's walls.
        StickManSpawnDef factory = levels[9];
        factory.FireStuff = new[] { FireSpot(factory, 0, new Vector3(-3.2f, 0f, 17f)), FireSpot(factory, 1, new Vector3(3.2f, 0f, 32f)) };

        Solid("Wall", levels[Constants.flameThrowerLevel].TutorialColliderObj.transform, new Vector3(2.5f, 1f, 13f), new Vector3(2f, 2f, 0.4f)).tag = "Wall";
    }

    static GameObject FireSpot(StickManSpawnDef def, int item, Vector3 at)
    {
        FireStuff_data spot = Marker(def, "Fire" + def.transform.childCount, at).gameObject.AddComponent<FireStuff_data>();
        spot.FireItemNumber = item;
        return spot.gameObject;
    }
}
