// The gameplay scene (the name SceneSpawnManager.getSceneName gives, and "hintMode"): the player
// with its cameras, the HUD, the tutorial overlay, the level-end screen and StickManSpawnManager
// with its prefabs and the scene's floors. The level itself comes from its StickManSpawnDef
// (start/Levels.cs).
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // start/Enemies.cs and start/Objectives.cs add the enemy, civilian and objective prefabs (and floors).
    static partial void AddEnemyPrefabs(StickManSpawnManager spawn);
    /// <summary>
    /// Both hooks run near the end of BuildGameplay, once the spawn manager's prefab arrays, floors
    /// and HUD links exist. A partial method that no other part of Scenes implements compiles away,
    /// so its call then does nothing.
    /// </summary>
    static partial void AddObjectivePrefabs(StickManSpawnManager spawn);

    /// <summary>
    /// Registers one builder, BuildGameplay, under two scene names, so the level scene and hint
    /// mode get the same objects. The hit clips and the level definitions are registered alongside.
    /// </summary>
    static void RegisterGameplay()
    {
        // The name is read once from Constants.Selected_Level while this runs. Changing the
        // selected level afterwards does not add a registration under another name.
        EngineHost.RegisterScene(new SceneSpawnManager().getSceneName(Constants.Selected_Level), BuildGameplay);
        EngineHost.RegisterScene("hintMode", BuildGameplay);
        // i runs from 1 to 3, registering hit1, hit2 and hit3, each a 0.3-second clip.
        for (int i = 1; i <= 3; i++) EngineHost.RegisterResource("hit" + i, new AudioClip("hit" + i, 0.3f));
        RegisterLevels();
    }

    /// <summary>
    /// Builds a named object with a trigger box of the given size. The box keeps its default
    /// center, so callers that need it raised off the ground set center afterwards, as the escape
    /// checkpoint does.
    /// </summary>
    static GameObject Trigger(string name, Transform parent, Vector3 position, Vector3 size)
    {
        GameObject go = Obj(name, parent, position);
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = size;
        return go;
    }

    /// <summary>
    /// Works like Trigger, but the box is a solid collider. The object is returned so callers can
    /// chain further components onto it.
    /// </summary>
    static GameObject Solid(string name, Transform parent, Vector3 position, Vector3 size)
    {
        GameObject go = Obj(name, parent, position);
        go.AddComponent<BoxCollider>().size = size;
        return go;
    }

    /// <summary>
    /// Deactivates the object and returns it, so a builder call can be wrapped inline. Everything
    /// built this way stays hidden until some script activates it.
    /// </summary>
    static GameObject Inactive(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// playOnAwake is turned off so no source plays when the scene starts. The clip, if any, is
    /// left to the caller, and several sources here (player, music, critical shot) get none.
    /// </summary>
    static AudioSource Audio(GameObject go)
    {
        AudioSource source = go.AddComponent<AudioSource>();
        source.playOnAwake = false;
        return source;
    }

    /// <summary>
    /// Adds a source that stays silent on start and gives it a new clip built from a name and a
    /// length in seconds, e.g. ("Scream", 1f).
    /// </summary>
    static AudioSource Sound(GameObject go, string clip, float length)
    {
        AudioSource source = Audio(go);
        source.clip = new AudioClip(clip, length);
        return source;
    }

    /// <summary>
    /// Builds the scene in the order its references need. The player comes before the cameras that
    /// follow it and the buttons wired to its components. The HUD comes before the tutorial and
    /// spawn manager that hold it, and the checkpoint before the spawn manager. The spawn manager's
    /// arrays are set before the two partial hooks, and the level-end screen is built last because
    /// it takes the HUD items and game items made earlier.
    /// </summary>
    static void BuildGameplay()
    {
        // The ground's texture picks the footsteps' sound.
        Solid("Ground", null, new Vector3(0f, -0.5f, 0f), new Vector3(200f, 1f, 200f)).AddComponent<MeshRenderer>().sharedMaterial = new Material { mainTexture = new Texture { name = "Concrete" } };
        // This looping source is handed to the spawn manager as BGMusicAudioSrc further down,
        // together with the PrisonTheme clip list; no clip is set on it here.
        GameObject music = Obj("BackGroundMusic");
        music.tag = "BackGroundMusic";
        AudioSource bgMusic = Audio(music);
        bgMusic.loop = true;
        // The critical-shot object only gets a tag and an empty source here.
        GameObject criticalShot = Obj("CriticalShotSound");
        criticalShot.tag = "CriticalShot";
        Audio(criticalShot);
        Sound(Obj("ScreamSound"), "Scream", 1f).gameObject.tag = "Scream";
        // Starts with an empty interiors list, so there is nothing to switch until something
        // assigns one.
        Obj("InteriorOnOff").AddComponent<InteriorOnOff>().allInteriors = new GameObject[0];
        // The episodes' level data: the level's reward and XP, and the paid episodes Next stops at.
        Episodes();

        // The player: the "PlayerPosition" root that levels place, the "Player" body that moves.
        GameObject root = Obj("PlayerPosition");
        // The body is made a child of this root, so placing the root moves the player with it.
        root.tag = Constants.TAG_PLAYER_POSITION;
        GameObject player = Obj("player_character", root.transform);
        player.tag = Constants.TANK3D_TAG_PLAYER;
        // The controller's center is raised one unit, like the capsule centers of the guard and
        // civilian prefabs, so the collider sits above the object's origin.
        player.AddComponent<CharacterController>().center = Vector3.up;
        Animator anim = player.AddComponent<Animator>();
        Controller3DExample controls = player.AddComponent<Controller3DExample>();
        Audio(player);
        Voice(player.AddComponent<HealthController>(), "Player");
        AttackAnimationEventReciever attack = player.AddComponent<AttackAnimationEventReciever>();
        // The one-unit attack box is a child of the player and starts inactive, so it hits nothing
        // until something turns it on. EnemyDamge is added to that same box.
        attack.attackCollider = Inactive(Trigger("attackCollider", player.transform, new Vector3(0f, 1f, 0.8f), Vector3.one));
        attack.attackCollider.AddComponent<EnemyDamge>();
        // The agent exists but is switched off. Level scripts in the hazards file fetch it with
        // GetComponent.
        player.AddComponent<NavMeshAgent>().enabled = false;
        player.AddComponent<PlayerLiftController>();
        StickManEscape escape = player.AddComponent<StickManEscape>();
        // The arrow hangs 2.5 units up. Level 9's run-to-van script receives this same object
        // through StickManEscape.ArrowObject.
        escape.ArrowObject = Obj("Arrow", player.transform, new Vector3(0f, 2.5f, 0f));
        SneakMode sneak = player.AddComponent<SneakMode>();
        sneak.playerAnim = anim;
        // Each foot gets its own child object and source, so left and right steps have separate
        // sources.
        sneak.rightFootAudio = Audio(Obj("RightFoot", player.transform));
        sneak.leftFootAudio = Audio(Obj("LeftFoot", player.transform));
        Trigger("Hand", player.transform, new Vector3(0f, 2.2f, 0.3f), Vector3.one * 0.3f).tag = Constants.playerHand;

        // The cameras: "CameraPivot" switches between the follow camera and two others.
        GameObject pivot = Obj("CameraPivot");
        // The main camera becomes a child of this pivot, which is why
        // GetComponentInParent<CameraSwitch> from the camera, used in level 16, finds the switch.
        pivot.tag = "CameraPivot";
        CameraSwitch cameras = pivot.AddComponent<CameraSwitch>();
        GameObject cam = Camera("Main Camera", new Vector3(0f, 6f, -6f));
        cam.transform.SetParent(pivot.transform);
        Follow follow = pivot.AddComponent<Follow>();
        follow.target = player.transform;
        follow.view = cam.transform;
        // There are three offsets; the first, (0, 6, -6), is the same as the camera's starting
        // position.
        follow.camOffsets = new[] { new Vector3(0f, 6f, -6f), new Vector3(0f, 12f, -3f), new Vector3(6f, 4f, 0f) };
        follow.snowFalls = new[] { Inactive(Obj("SnowFall", cam.transform)) };
        CameraFollowExample tutorialCamera = cam.AddComponent<CameraFollowExample>();
        cameras.followCamera = cam;
        // Parented with worldPositionStays false and then given a local position, so the
        // first-person view sits 1.7 units up and 0.2 forward of the player's origin wherever the
        // player is.
        cameras.firstPersonCamera = Inactive(Camera("FirstPersonCamera", Vector3.zero));
        cameras.firstPersonCamera.transform.SetParent(player.transform, false);
        cameras.firstPersonCamera.transform.localPosition = new Vector3(0f, 1.7f, 0.2f);
        // Unlike the first-person camera, this one keeps its world position when parented to the
        // pivot.
        cameras.danceCamera = Inactive(Camera("DanceCamera", Vector3.zero));
        cameras.danceCamera.transform.SetParent(pivot.transform);

        // The HUD: the level's objective first, then health, cash, timer and the action buttons.
        Transform canvas = Canvas("HudCanvas").transform;
        // The Hud object is a child of HudCanvas, so later code can reach the canvas as the HUD's
        // parent transform.
        GameObject hudObject = Obj("Hud", canvas);
        hudObject.tag = "Hud";
        // The tutorial, the spawn manager, the level-end screen and several level scripts are
        // given this component or its hudItems group.
        HudScript_old hud = hudObject.AddComponent<HudScript_old>();
        hud.objectivePanel = Obj("ObjectivePanel", hudObject.transform, new Vector3(640f, 360f, 0f));
        Label("ObjectiveTitle", hud.objectivePanel.transform, new Vector3(640f, 480f, 0f), "OBJECTIVE");
        hud.objectiveText = Label("ObjectiveText", hud.objectivePanel.transform, new Vector3(640f, 400f, 0f), "");
        Button("Continue", hud.objectivePanel.transform, new Vector3(640f, 240f, 0f), hud.OnContinue);
        // The assignment stores the new group in hud.hudItems and yields it, so items becomes that
        // group's transform in one step.
        Transform items = (hud.hudItems = Obj("HudItems", hudObject.transform)).transform;
        hud.healthBar = Obj("HealthBar", items, new Vector3(160f, 690f, 0f)).AddComponent<Image>();
        hud.cashText = Label("CashText", items, new Vector3(1150f, 690f, 0f), "0");
        hud.timerText = Label("TimerText", items, new Vector3(640f, 690f, 0f), "");
        // The critical-shot text starts hidden.
        hud.CriticalShot = Inactive(Label("CriticalShot", items, new Vector3(640f, 560f, 0f), "Critical shot!").gameObject);
        GameObject attackButton = Button("Attack", items, new Vector3(1180f, 120f, 0f), attack.Attack).gameObject;
        GameObject jumpButton = Button("Jump", items, new Vector3(1060f, 70f, 0f), controls.Jump).gameObject;
        GameObject sneakButton = Button("Sneak", items, new Vector3(1180f, 240f, 0f), sneak.ModeChange).gameObject;
        // The climb button starts hidden and is handed to the ladder trigger below as its
        // HudButton, along with climbDown.
        GameObject climbLadder = Inactive(Button("ClimbLadder", items, new Vector3(940f, 120f, 0f), attack.startLadderClimbing).gameObject);
        GameObject climbDown = Inactive(Obj("ClimbDown", items, new Vector3(940f, 240f, 0f)));
        GameObject gameItems = Obj("GameItems", canvas);
        GameObject joystick = Obj("Joystick", gameItems.transform, new Vector3(160f, 120f, 0f));
        joystick.AddComponent<CNJoystick>();

        // The tutorial overlay, found by name: every hint and hand starts hidden.
        GameObject tutorialObject = Obj("Tutorial", canvas);
        // The tutorial is given the buttons, joystick, player, camera and HUD built above.
        tutorialScripts tutorial = tutorialObject.AddComponent<tutorialScripts>();
        tutorial.TutorialMsg = Label("TutorialMsg", tutorialObject.transform, new Vector3(640f, 600f, 0f), "");
        tutorial.AttackButton = attackButton;
        tutorial.JumpButton = jumpButton;
        tutorial.sneakPad = sneakButton;
        tutorial.Joystick = joystick;
        tutorial.Player = player;
        tutorial.Camera = cam;
        tutorial.cam = cam.GetComponent<UnityEngine.Camera>();
        tutorial.Hud = hud;
        // The same CameraFollowExample fills both fields.
        tutorial.camFollow = tutorial.CameraMovement = tutorialCamera;
        // Every public GameObject field of tutorialScripts that is still null gets an inactive
        // placeholder named after the field, under the Tutorial object. The explicit assignments
        // must come first, because a field already set, such as AttackButton, is skipped here.
        foreach (FieldInfo field in typeof(tutorialScripts).GetFields())
            if (field.FieldType == typeof(GameObject) && field.GetValue(tutorial) == null)
                field.SetValue(tutorial, Inactive(Obj(field.Name, tutorialObject.transform, new Vector3(640f, 360f, 0f))));

        // The escape checkpoint the level moves; reaching it wins an escape level.
        GameObject checkpoint = Trigger("EscapeCheckPoint", null, Vector3.zero, new Vector3(3f, 3f, 1f));
        checkpoint.tag = Constants.TANK3D_TAG_ESCAPE_CHECKPOINT;
        // The 3-unit-tall box is raised by half its height, 1.5, so with the object at ground
        // level it spans y = 0 to 3 instead of sinking halfway in.
        checkpoint.GetComponent<BoxCollider>().center = new Vector3(0f, 1.5f, 0f);
        checkpoint.AddComponent<EnableEscapeCheckPointType>();

        // The spawn manager gets its links to the music, camera, checkpoint and HUD before its
        // prefab arrays are filled.
        StickManSpawnManager spawn = Obj("StickManSpawnManager").AddComponent<StickManSpawnManager>();
        spawn.BGMusicAudioSrc = bgMusic;
        spawn.BGMusic = new[] { new AudioClip("PrisonTheme", 60f) };
        spawn.playerMaterial = new Material();
        spawn.civilianTexture = new Texture { name = "Prisoner" };
        spawn.EnemiesTexture = new Texture[10];
        // Builds ten enemy textures, Guard0 to Guard9.
        for (int i = 0; i < 10; i++) spawn.EnemiesTexture[i] = new Texture { name = "Guard" + i };
        spawn.HolyEffect = EngineHost.NewPrefab("HolyEffect");
        spawn.PlayerCamera = cam;
        spawn.escapeCheckPoint = checkpoint;
        spawn.HUDscript = hud;
        // Four hint triggers, Hint1 to Hint4, start at y = -50, well below the ground slab, whose
        // top is at y = 0 (center -0.5, height 1). Each text is an inactive TextMesh child.
        spawn.PopUpDes = new HintDesc[4];
        for (int i = 0; i < spawn.PopUpDes.Length; i++)
        {
            HintDesc hint = spawn.PopUpDes[i] = Trigger("Hint" + (i + 1), null, new Vector3(0f, -50f, 0f), new Vector3(2f, 3f, 2f)).AddComponent<HintDesc>();
            hint.descText = Inactive(Obj("HintText", hint.transform, new Vector3(0f, -47f, 0f))).AddComponent<TextMesh>();
        }
        spawn.enemyPrefabs = new[] { GuardPrefab() };
        spawn.civilianPrefabs = new[] { CivilianPrefab() };
        // Eight hurdle slots whose indexes match the ids HurdleSpot stores as prefabID. Only slots
        // 0 (fire) and 5 (moving tile) are filled here; HazardPrefabs in the hazards file fills 1
        // to 4, 6 and 7.
        spawn.hurdlesPrefabs = new GameObject[8];
        GameObject fire = spawn.hurdlesPrefabs[0] = EngineHost.NewPrefab("FloorFire");
        fire.AddComponent<ParticleSystem>();
        fire.AddComponent<fire_collision>();
        // The flame trigger is centered 0.6 up with height 1, so it covers y = 0.1 to 1.1 above
        // the prefab's origin.
        BoxCollider flames = fire.AddComponent<BoxCollider>();
        flames.isTrigger = true;
        flames.center = new Vector3(0f, 0.6f, 0f);
        flames.size = new Vector3(2f, 1f, 2f);
        spawn.hurdlesPrefabs[5] = EngineHost.NewPrefab("MovingTile");
        Trigger("Tile", spawn.hurdlesPrefabs[5].transform, Vector3.zero, new Vector3(2f, 0.5f, 2f)).AddComponent<TileMovement>();
        // The kids list is an empty array rather than null.
        spawn.kidsPrefabs = new GameObject[0];
        spawn.KeyPrefab = EngineHost.NewPrefab("Key");
        spawn.KeyPrefab.tag = "Key";
        // The key gets a Key tag and a trigger box at its default size.
        spawn.KeyPrefab.AddComponent<BoxCollider>().isTrigger = true;

        // The floors a level turns on (StickManSpawnDef.Floors), each with its top-view sprite:
        // level 2's ladder wall by the exit, level 16's lookout in the control tower.
        spawn.topRenderer = Obj("FloorMap").AddComponent<SpriteRenderer>();
        // Both floors start inactive. The order of spawn.Floors below, ladder then lookout, gives
        // them indexes 0 and 1, and topImages holds one sprite for each.
        GameObject ladder = Inactive(Obj("LadderFloor"));
        Solid("Platform", ladder.transform, new Vector3(5f, 1.5f, 27f), new Vector3(6f, 3f, 9f));
        // The ladder's foot holds the hidden climb button, the climb-down object and the player's
        // controller, so all of these must exist before this point.
        EnableClimbButton ladderBase = Trigger("LadderBase", ladder.transform, new Vector3(5f, 1f, 22f), new Vector3(2f, 2f, 1f)).AddComponent<EnableClimbButton>();
        ladderBase.is_Ladder = true;
        ladderBase.HudButton = climbLadder;
        ladderBase.climbDown = climbDown;
        ladderBase.controller3D = controls;
        // The top trigger gets the player's Animator, the same one the sneak mode holds.
        DetectClimbPlayer ladderTop = Trigger("LadderTop", ladder.transform, new Vector3(5f, 5.2f, 22f), new Vector3(2f, 0.6f, 1.5f)).AddComponent<DetectClimbPlayer>();
        ladderTop.is_ladder = true;
        ladderTop.anim = anim;
        GameObject cameraFloor = Inactive(Obj("LookoutFloor"));
        // CameraType 1 is set on the lookout trigger. This floor is index 1 in spawn.Floors, which
        // level 16's def.Floors = { 1 } selects.
        Trigger("LookoutPoint", cameraFloor.transform, new Vector3(30f, 11f, 0f), new Vector3(4f, 2f, 1f)).AddComponent<CameraSwitchingOnHintCollect>().CameraType = 1;
        spawn.Floors = new[] { ladder, cameraFloor };
        spawn.topImages = new[] { new Sprite(), new Sprite() };

        // These run after every array above is set, so the partial hooks can work with them.
        AddEnemyPrefabs(spawn);
        AddObjectivePrefabs(spawn);
        // Built last because it needs hud.hudItems and the GameItems group; the returned screen is
        // stored on the HUD.
        hud.levelEndScreen = LevelEndScreen(canvas, hud.hudItems, gameItems);
    }

    // A plain guard: it stands where its marker is; Enemy (start/Enemies.cs) makes the fighters of it.
    static GameObject GuardPrefab()
    {
        GameObject guard = EngineHost.NewPrefab("Guard");
        guard.tag = Constants.TANK3D_TAG_ENEMY;
        // The capsule center is raised one unit, matching the player's controller.
        guard.AddComponent<CapsuleCollider>().center = Vector3.up;
        guard.AddComponent<NavMeshAgent>();
        Animator anim = guard.AddComponent<Animator>();
        Audio(guard);
        EnemiesType type = guard.AddComponent<EnemiesType>();
        HealthController health = Voice(guard.AddComponent<HealthController>(), "Guard");
        health.EnemyMaterial = new Material();
        health.enemyRenderer = guard.AddComponent<SkinnedMeshRenderer>();
        AttackAnimationEventReciever attack = guard.AddComponent<AttackAnimationEventReciever>();
        attack.weapon = Trigger("Weapon", guard.transform, new Vector3(0.4f, 1f, 0.6f), Vector3.one * 0.5f).AddComponent<WeaponData>();
        AIController ai = guard.AddComponent<AIController>();
        // The AI component starts disabled while its isEnabled field is true; the two are separate
        // flags.
        ai.enabled = false;
        ai.isEnabled = true;
        ai.enemyType = type;
        ai.Anim = anim;
        ai.lineofsight = Obj("sightviewSprite", guard.transform);
        ai.lineofsight.AddComponent<SpriteRenderer>();
        ai.RayCastPositions = new[] { Obj("Eyes", guard.transform, new Vector3(0f, 1.6f, 0f)) };
        EnemyPetrol patrol = guard.AddComponent<EnemyPetrol>();
        // The patrol starts disabled with an empty points array.
        patrol.enabled = false;
        patrol.points = new Transform[0];
        Obj("Sky001", guard.transform);
        Obj("tutorialCollider", guard.transform);
        return guard;
    }

    // The hit, death and pain sounds of a fighter.
    static HealthController Voice(HealthController health, string who)
    {
        // Clip names are built from who: "Guard" gives GuardHit (0.4 s), GuardDeath (1 s) and
        // GuardGroan (0.6 s), and the player gets PlayerHit, PlayerDeath and PlayerGroan.
        health.hitSound = new AudioClip(who + "Hit", 0.4f);
        health.DeathSound = new AudioClip(who + "Death", 1f);
        health.hitVoice = new AudioClip(who + "Groan", 0.6f);
        return health;
    }

    static GameObject CivilianPrefab()
    {
        GameObject civilian = EngineHost.NewPrefab("Civilian");
        civilian.tag = Constants.TANK3D_TAG_CIVILIAN;
        civilian.AddComponent<CapsuleCollider>().center = Vector3.up;
        // The civilian's agent starts disabled, like the player's.
        civilian.AddComponent<NavMeshAgent>().enabled = false;
        CivilianAI ai = civilian.AddComponent<CivilianAI>();
        ai.Anim = civilian.AddComponent<Animator>();
        ai.help = Audio(civilian);
        ai.petrol = civilian.AddComponent<CivilianPetrol>();
        ai.petrol.enabled = false;
        // The patrol and the AI share one empty array.
        ai.petrol.points = ai.points = new Transform[0];
        return civilian;
    }

    // The level-end screen (LevelWinFail), hidden until the HUD shows it: the result panel slides
    // in with the title, rewards and leaderboard; the bottom bar holds Menu, Retry and Next.
    static GameObject LevelEndScreen(Transform canvas, GameObject hudItems, GameObject gameItems)
    {
        GameObject screen = Inactive(Obj("LevelWinFail", canvas));
        LevelWinFail result = screen.AddComponent<LevelWinFail>();
        result.HudItems = hudItems;
        result.GameItems = gameItems;
        // main is the on-screen spot, and off is 1100 units above it. Positions lists main first
        // and off second, and the panel starts at off, so it is out of view until moved.
        Vector3 main = new Vector3(640f, 400f, 0f), off = new Vector3(640f, 1500f, 0f);
        GameObject panel = Obj("ResultPanel", screen.transform, off);
        result.MainScreen = panel.AddComponent<AnimateTweenUsingPositionArray>();
        result.MainScreen.Positions = new[] { main, off };
        Transform p = panel.transform;
        result.bgscreenWin = Inactive(Obj("WinBackground", p, off));
        result.bgscreenFail = Inactive(Obj("FailBackground", p, off));
        // Both titles share one spot, off + (0, 260).
        result.WinTitle = Label("WinTitle", p, off + new Vector3(0f, 260f, 0f), "LEVEL COMPLETE").gameObject;
        result.LoseTitle = Label("LoseTitle", p, off + new Vector3(0f, 260f, 0f), "LEVEL FAILED").gameObject;
        result.LevelData = Obj("LevelData", p, off + new Vector3(-300f, 0f, 0f));
        Transform data = result.LevelData.transform;
        string[] names = { "CashReward", "HeadShots", "TotalReward", "Coins", "ValuableCoins", "TotalCoins" };
        Text[] texts = new Text[names.Length];
        // Each row is placed 50 units below the one before: i = 0 sits 180 above off, and i = 5
        // sits at 180 - 250 = -70. The name label goes at x - 400, and its value, starting at "0",
        // at x - 200.
        for (int i = 0; i < names.Length; i++)
        {
            Label(names[i] + "Label", data, off + new Vector3(-400f, 180f - i * 50f, 0f), names[i]);
            texts[i] = Label(names[i], data, off + new Vector3(-200f, 180f - i * 50f, 0f), "0");
        }
        // texts follows the order of names, so index 0 is CashReward and index 5 is TotalCoins.
        result.CashReward = texts[0];
        result.HeadShots = texts[1];
        result.TotalReward = texts[2];
        result.Coins = texts[3];
        result.ValuableCoins = texts[4];
        result.TotalCoins = texts[5];
        result.LeaderBoard = Obj("LeaderBoard", p, off + new Vector3(300f, 0f, 0f));
        Transform board = result.LeaderBoard.transform;
        result.LoadingLB = Label("LoadingLB", board, off + new Vector3(300f, 200f, 0f), "");
        result.LeaderBoardBody = Obj("LeaderBoardBody", board, off + new Vector3(300f, 0f, 0f));
        result.LBData = result.LeaderBoardBody.AddComponent<LeaderBoardData>();
        // Five leaderboard rows, Row1 to Row5, spaced like the reward rows. Each has rank, name
        // and score labels placed 150, 250 and 450 to the right of the row.
        result.LBData.dataRows = new RankData[5];
        for (int i = 0; i < 5; i++)
        {
            Vector3 row = off + new Vector3(0f, 180f - i * 50f, 0f);
            RankData rank = result.LBData.dataRows[i] = Obj("Row" + (i + 1), result.LeaderBoardBody.transform, row).AddComponent<RankData>();
            rank.RankNumber = Label("Rank", rank.transform, row + new Vector3(150f, 0f, 0f), "");
            rank.Name = Label("Name", rank.transform, row + new Vector3(250f, 0f, 0f), "");
            rank.Score = Label("Score", rank.transform, row + new Vector3(450f, 0f, 0f), "");
        }

        // The bottom bar uses the same two-position pattern: bottom is on screen at y = 60 and
        // below is out of view at y = -300, and the bar starts at below.
        Vector3 bottom = new Vector3(640f, 60f, 0f), below = new Vector3(640f, -300f, 0f);
        GameObject bar = Obj("BottomArea", screen.transform, below);
        result.BottomArea = bar.AddComponent<AnimateTweenUsingPositionArray>();
        result.BottomArea.Positions = new[] { bottom, below };
        result.MenuButton = Button("Menu", bar.transform, below + new Vector3(-300f, 0f, 0f), result.OnMainMenu).gameObject;
        // EmptyObject sits hidden at the Menu button's spot.
        result.EmptyObject = Inactive(Obj("EmptyObject", bar.transform, below + new Vector3(-300f, 0f, 0f)));
        result.RetryButton = Button("Retry", bar.transform, below + new Vector3(-100f, 0f, 0f), result.OnRetry).gameObject;
        result.NextButton = Button("Next", bar.transform, below + new Vector3(300f, 0f, 0f), result.OnNext).gameObject;
        Button("Leaderboards", bar.transform, below + new Vector3(100f, 0f, 0f), result.showLB);
        result.BottomBarFailed = Obj("BottomBarFailed", bar.transform, below);
        // Next is listed only among the win components, and the failed bar only among the fail
        // components.
        result.WinContextComponents = new[] { result.NextButton.transform };
        result.FailContextComponents = new[] { result.BottomBarFailed.transform };
        return screen;
    }
}
