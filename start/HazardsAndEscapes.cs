// Hazards and escapes: the hazards StickManSpawnManager places by id, the lights it
// spawns, the player's footsteps and door sounds, the guards' blood and stars, and the scene objects
// of levels 9 (traps and the van), 12 (the car coming), 16 (the plane) and 20 (the dock), each under
// a root that keeps it on its own level (EnableLevelEscape) unless the script checks the level itself.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Adds the hazard, light and guard-effect prefabs to the spawn manager, the player's sound
    /// helpers, and each level's scene objects. It finds the player by tag, so it must run after
    /// BuildGameplay has made the active, tagged player. It takes the canvas as the HUD's parent,
    /// the HudCanvas that the Hud object was built under.
    /// </summary>
    static void HazardAndEscapePrefabs(StickManSpawnManager spawn)
    {
        GameObject player = GameObject.FindWithTag(Constants.TANK3D_TAG_PLAYER);
        Transform canvas = spawn.HUDscript.transform.parent;
        // Writes into the eight-slot array BuildGameplay made, filling the slots it left empty.
        HazardPrefabs(spawn.hurdlesPrefabs);
        LightPrefabs(spawn);
        // Runs over whatever enemy prefabs the spawn manager holds at the time of this call.
        GuardEffects(spawn.enemyPrefabs);

        // Footsteps by the ground's texture; snow steps instead on the snowy dock.
        GameObject steps = Footsteps(player, "Footsteps", "Concrete", "Asphalt", "Grass");
        // The normal set's ground names match the textures the footsteps can meet: Concrete on the
        // main ground, and Grass and Asphalt on level 12's patches. The snow set starts inactive.
        GameObject snowSteps = Inactive(Footsteps(player, "SnowFootsteps", "Snow"));
        // On level 20 the snow set stands in for the normal one: onSteps holds the inactive snow
        // steps and offSteps the normal ones.
        enableStepSoundSys stepLevels = player.AddComponent<enableStepSoundSys>();
        stepLevels.level = new[] { 20 };
        stepLevels.onSteps = new[] { snowSteps };
        stepLevels.offSteps = new[] { steps };
        PlayDoorSound doors = player.AddComponent<PlayDoorSound>();
        // Two door sounds sit on children of the player: DoorBump (0.5 s) and SteelDoorBump (0.8
        // s). Level 16's tower door is tagged steelDoor.
        doors.doorSound = Sound(Obj("DoorSound", player.transform), "DoorBump", 0.5f);
        doors.steelDoor = Sound(Obj("SteelDoorSound", player.transform), "SteelDoorBump", 0.8f);
        player.AddComponent<riotModeWeaponHiding>();

        // The level's hint count starts from 0 (the counter is static); its own ending is elsewhere.
        Obj("HintCounter").AddComponent<PlayerLevelEndEscape>().hintTarget = 999;
        // The hint target of 999 set just above is higher than the hint count of every level
        // defined in this file, the largest being level 16's four.
        Obj("EscapeIdea").AddComponent<EscapeIdea>();
        GameObject level7 = Obj("Level7");
        // The Level7 object is tagged for lookup. Its escape point is an inactive 3x3x1 trigger,
        // 30 units along z, that level7EscapePoint holds.
        level7.tag = "Level7";
        GameObject level7Exit = Inactive(Trigger("Level7EscapePoint", level7.transform, new Vector3(0f, 0f, 30f), new Vector3(3f, 3f, 1f)));
        level7Exit.AddComponent<EnableEscapeCheckPointType>();
        level7.AddComponent<level7EscapePoint>().EscapePoint = level7Exit;

        // Each level's builder needs the player, and levels 9 and 16 also need the canvas for
        // their UI overlays. The spawn manager supplies the camera and the HUD.
        Level9Objects(spawn, player, canvas);
        Level12Objects(spawn, player);
        Level16Objects(spawn, player, canvas);
        Level20Objects(spawn, player);
    }

    // ---- prefabs ----

    static void HazardPrefabs(GameObject[] hurdles)
    {
        // Three spike triggers at x = -2, 0 and 2, each 2 wide, make one unbroken 6-unit strip.
        hurdles[1] = EngineHost.NewPrefab("SpikeTiles");
        for (int i = -1; i <= 1; i++) Trigger("Spikes", hurdles[1].transform, new Vector3(i * 2f, 0f, 0f), new Vector3(2f, 1f, 2f)).AddComponent<spike_tiles>();
        // With no parent, SpikeBall makes the ball its own prefab.
        hurdles[2] = SpikeBall("SpikeBall", null);
        hurdles[3] = EngineHost.NewPrefab("DragonHead");
        // The flame box is 4 long and centered 2 ahead, so it reaches from the head to 4 units in
        // front, the same as level 9's flame_range of 4.
        GameObject flame = Trigger("Flame", hurdles[3].transform, new Vector3(0f, 1f, 2f), new Vector3(1.5f, 2f, 4f));
        flame.AddComponent<ParticleSystem>();
        flame.AddComponent<dragon_head>();
        FireEffectParticleScript sparks = flame.AddComponent<FireEffectParticleScript>();
        sparks.recycleTime = 1f;
        sparks.currentMaterial = new Material();
        sparks.fireTextures = new[] { new Texture { name = "Flame" } };
        hurdles[4] = EngineHost.NewPrefab("RevolvingSpikes");
        hurdles[4].AddComponent<revolving_hurdle_rotation>();
        // The spikes sit 2 units from the rotating root and carry their own damage_cost of 10.
        Trigger("Spikes", hurdles[4].transform, new Vector3(2f, 0f, 0f), new Vector3(2f, 1f, 0.5f)).AddComponent<rotate_revolving_spikes>().damage_cost = 10f;
        hurdles[6] = EngineHost.NewPrefab("SpikeBalls");
        // Both balls are parented to one prefab root and then set 1.5 units to either side of it.
        SpikeBall("SpikeBallLeft", hurdles[6].transform).transform.localPosition = Vector3.left * 1.5f;
        SpikeBall("SpikeBallRight", hurdles[6].transform).transform.localPosition = Vector3.right * 1.5f;
        hurdles[7] = EngineHost.NewPrefab("DropTile");
        // The drop tile has two colliders: a trigger on the root, and a solid tile child whose
        // Rigidbody is frozen in height and in all rotation.
        BoxCollider tileBox = hurdles[7].AddComponent<BoxCollider>();
        tileBox.isTrigger = true;
        tileBox.size = new Vector3(2f, 0.6f, 2f);
        hurdles[7].AddComponent<drop_tiles>();
        hurdles[7].AddComponent<TileMovement>();
        Solid("drop_tile", hurdles[7].transform, new Vector3(0f, -0.1f, 0f), new Vector3(2f, 0.2f, 2f)).AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
    }

    // A ball hanging 3 units below its pivot: the pivot sits at the marker.
    static GameObject SpikeBall(string name, Transform parent)
    {
        // Standalone balls become prefabs; balls with a parent are plain children, as in the pair
        // prefab.
        GameObject ball = parent == null ? EngineHost.NewPrefab(name) : Obj(name, parent);
        BoxCollider box = ball.AddComponent<BoxCollider>();
        box.isTrigger = true;
        // The trigger is centered 3 below the origin, so the origin acts as the pivot and the
        // 1.5-unit box is the ball hanging below it.
        box.center = Vector3.down * 3f;
        box.size = Vector3.one * 1.5f;
        ball.AddComponent<pendulum_oscilation>();
        return ball;
    }

    // The lights a level spawns by number (LightsSpawner): a blinking lamp and a string of bulbs.
    static void LightPrefabs(StickManSpawnManager spawn)
    {
        GameObject lamp = EngineHost.NewPrefab("BlinkingLamp");
        lamp.AddComponent<Light>().intensity = 2f;
        lamp.AddComponent<LightBlinking>();
        GameObject bulbs = EngineHost.NewPrefab("XmasLights");
        XmasLightBlinking xmas = bulbs.AddComponent<XmasLightBlinking>();
        xmas.WaitValue = 0.5f;
        xmas.Lights = new GameObject[6];
        // Six bulbs, Bulb0 to Bulb5, sit one unit apart along x at height 3, each with its own
        // Light.
        for (int i = 0; i < xmas.Lights.Length; i++) (xmas.Lights[i] = Obj("Bulb" + i, bulbs.transform, new Vector3(i, 3f, 0f))).AddComponent<Light>();
        // Slot 0 is the lamp and slot 1 the bulbs. The numbers LightSpot stores below are 0 in
        // level 16 and 1 in level 12.
        spawn.Lights = new[] { lamp, bulbs };
    }

    // What a guard shows when hit, knocked out or soaked.
    static void GuardEffects(GameObject[] guards)
    {
        // Each piece is added only if the guard lacks it, so effects already set up on a prefab
        // are kept.
        foreach (GameObject guard in guards)
        {
            HealthController health = guard.GetComponent<HealthController>();
            if (health.BloodSplatter == null)
            {
                health.BloodSplatter = Inactive(Obj("BloodSplatter", guard.transform, new Vector3(0f, 1f, 0f))).AddComponent<BloodSplatterStickMan>();
                health.BloodSplatter.recycleTime = 2f;
            }
            if (health.deathStars == null) health.deathStars = Inactive(Obj("DeathStars", guard.transform, new Vector3(0f, 2.2f, 0f)));
            // This line has no check of its own: DeathStarLookAtCam is added to deathStars whether
            // that object was just made or was already there.
            health.deathStars.AddComponent<DeathStarLookAtCam>();
            // The spill and the soaking sound are their own children, BloodSpill and
            // WaterChockSound, the latter with the Splutter clip.
            if (guard.GetComponent<bloodSpillScript>() == null) guard.AddComponent<bloodSpillScript>().bloodSpill = Obj("BloodSpill", guard.transform);
            if (guard.GetComponent<WaterChock>() == null) guard.AddComponent<WaterChock>().waterChockSFX = Sound(Obj("WaterChockSound", guard.transform), "Splutter", 1f);
        }
    }

    /// <summary>
    /// Builds one footstep emitter as a child of the player, half a unit above its position, with
    /// one texture group per ground name.
    /// </summary>
    static GameObject Footsteps(GameObject player, string name, params string[] grounds)
    {
        GameObject go = Obj(name, player.transform, player.transform.position + Vector3.up * 0.5f);
        // Two audio sources are added before AdvFootstepSystem.
        Audio(go);
        Audio(go);
        AdvFootstepSystem steps = go.AddComponent<AdvFootstepSystem>();
        // There is a single stride mapping, with stride length 1.5 and maximum stride speed 10.
        StrideToSound stride = new StrideToSound { maxStrideSpeed = 10f, strideLength = 1.5f, textureGroups = new TextureGroup[grounds.Length] };
        for (int i = 0; i < grounds.Length; i++)
        {
            // Clip names are the ground name plus a suffix: "Grass" gives GrassStep1, GrassStep2,
            // GrassJump and GrassLand, each 0.3 s long.
            stride.textureGroups[i] = new TextureGroup
            {
                textures = new[] { new Texture { name = grounds[i] } },
                moveClips = new[] { new AudioClip(grounds[i] + "Step1", 0.3f), new AudioClip(grounds[i] + "Step2", 0.3f) },
                jumpClips = new[] { new AudioClip(grounds[i] + "Jump", 0.3f) },
                landingClips = new[] { new AudioClip(grounds[i] + "Land", 0.3f) }
            };
        }
        steps.mapStrideToTextureGroups = new[] { stride };
        // The fallback clip takes the emitter's name, e.g. FootstepsDefault or
        // SnowFootstepsDefault.
        steps.defaultMoveClips = new[] { new AudioClip(name + "Default", 0.3f) };
        steps.nonConsecutive = true;
        steps.volumeVariance = 0.2f;
        return go;
    }

    // ---- small builders ----

    static GameObject LevelRoot(int n)
    {
        // The root is named from the level number, e.g. Level9Objects. EnableLevelEscape gets that
        // number, and SceneEnabler gets the root itself as Env.
        GameObject root = Obj("Level" + n + "Objects");
        root.AddComponent<EnableLevelEscape>().levelToEscape = n;
        root.AddComponent<SceneEnabler>().Env = root;
        return root;
    }

    static GameObject CutsceneCamera(string name, Transform parent, Vector3 position, Vector3 lookAt)
    {
        // The camera starts inactive, and this call aims it once at the lookAt point.
        GameObject cam = Inactive(Obj(name, parent, position));
        cam.AddComponent<UnityEngine.Camera>();
        cam.transform.LookAt(lookAt);
        return cam;
    }

    // A ground patch whose texture the footsteps read.
    static GameObject GroundPatch(string texture, Transform parent, Vector3 center, float width, float length)
    {
        // Only the x and z of center are used. The patch is 0.02 thick at y = 0.01, so it lies
        // from y = 0 to 0.02, on top of the main ground. Its texture name, e.g. Snow, is what the
        // footstep groups list.
        GameObject floor = Solid(texture + "Floor", parent, new Vector3(center.x, 0.01f, center.z), new Vector3(width, 0.02f, length));
        floor.AddComponent<MeshRenderer>().sharedMaterial = new Material { mainTexture = new Texture { name = texture } };
        return floor;
    }

    // A path (camera-path asset) that carries moved through points over time once enabled.
    static CameraPathAnimator MovingPath(string name, Transform parent, Transform moved, float time, params Vector3[] points)
    {
        // The path object starts inactive, and each point becomes a child named Point0, Point1 and
        // so on, in the order given.
        CameraPathAnimator path = Inactive(Obj(name, parent)).AddComponent<CameraPathAnimator>();
        // moved may be null; the caller then sets animationObject itself, as level 9's run path
        // does.
        path.animationObject = moved;
        path.pathTime = time;
        path.points = points.Select((p, i) => Obj("Point" + i, path.transform, p).transform).ToArray();
        return path;
    }

    static GameObject Car(string name, Transform parent, Vector3 position)
    {
        GameObject car = Obj(name, parent, position);
        LevelCar wheels = car.AddComponent<LevelCar>();
        wheels.speed = 5f;
        wheels.wheel = new GameObject[4];
        // Wheel offsets from position: Wheel0 (-1, -1.5), Wheel1 (-1, +1.5), Wheel2 (+1, -1.5) and
        // Wheel3 (+1, +1.5) in x and z, all at height 0.4. i < 2 picks the x side and the parity
        // of i picks the z side.
        for (int i = 0; i < 4; i++) wheels.wheel[i] = Obj("Wheel" + i, car.transform, position + new Vector3(i < 2 ? -1f : 1f, 0.4f, i % 2 == 0 ? -1.5f : 1.5f));
        return car;
    }

    // ---- level 9: the burning factory's traps, the tunnel and the van ----

    static void Level9Objects(StickManSpawnManager spawn, GameObject player, Transform canvas)
    {
        // Everything for level 9 goes under the Level9Objects root.
        Transform root = LevelRoot(9).transform;
        // A concrete patch 8 wide runs from z = -2 to 62, under the traps, the tunnel at 44 and
        // the van at 58.
        GroundPatch("Concrete", root, new Vector3(0f, 0f, 30f), 8f, 64f);
        GameObject smoke = Obj("SmokeBurst", root, new Vector3(0f, 2f, 8f));
        smoke.AddComponent<ParticleSystem>();
        smoke.AddComponent<DeleteUnUseAsstes>();
        smoke.AddComponent<DestroyOnFadeCompletion>();
        GameObject lava = Trigger("LavaPit", root, new Vector3(7f, 0.25f, 12f), new Vector3(6f, 0.5f, 8f));
        // The lava's collider starts disabled, and lavaActivatn is told level 9. The floating
        // platform over it sits at the same x and z.
        lava.GetComponent<Collider>().enabled = false;
        lava.AddComponent<ParticleSystem>();
        lava.AddComponent<fire_collision>().set_damage = 200f;
        lava.AddComponent<lavaActivatn>().level = 9;
        ups_tiles raft = Solid("FloatingPlatform", root, new Vector3(7f, 0.6f, 12f), new Vector3(2f, 0.2f, 2f)).AddComponent<ups_tiles>();
        // Both flags are set in one chained assignment.
        raft.is_floating = raft.is_around_y_axis = true;
        raft.float_range = 0.5f;
        rotate_lid furnace = Trigger("Furnace", root, new Vector3(-4f, 1f, 3f), new Vector3(3f, 2f, 3f)).AddComponent<rotate_lid>();
        furnace.gameObject.AddComponent<CubeOrientation>();
        // The lid pivot is one unit above the furnace's center; it is given an angle of 90 and a
        // time of 0.5.
        furnace.pivot = Obj("FurnaceLid", furnace.transform, new Vector3(-4f, 2f, 3f));
        furnace.angle = 90f;
        furnace.time = 0.5f;
        // The gravel trigger holds GravelSound, a source on the level root, as its walk sound.
        Trigger("Gravel", root, new Vector3(3f, 0f, 8f), new Vector3(2f, 1f, 2f)).AddComponent<SoundController>().walkSound = Sound(Obj("GravelSound", root), "Gravel", 0.6f);
        skulleyeanimat skull = Obj("DangerSkull", root, new Vector3(-2f, 2f, 4f)).AddComponent<skulleyeanimat>();
        skull.eye = Obj("SkullEyes", skull.transform, new Vector3(-2f, 2.2f, 4.1f));
        skull.waittime = 0.5f;
        skull.gameObject.AddComponent<maintainLocalScale>();
        Obj("TrapCourse", root).AddComponent<ReloadScene>();

        // The tunnel: the player comes out 8 units on, behind a fade.
        GameObject fadeSound = Obj("TunnelSound", root);
        // The tunnel echo source carries the FadeSound tag.
        fadeSound.tag = "FadeSound";
        Sound(fadeSound, "TunnelEcho", 1f);
        tunnelpassgae tunnel = Trigger("TunnelEntrance", root, new Vector3(0f, 1f, 44f), new Vector3(4f, 2f, 1f)).AddComponent<tunnelpassgae>();
        // The exit is given as an offset, 8 along z, from the entrance at z = 44.
        tunnel.end_position_offset = new Vector3(0f, 0f, 8f);
        // The fade is a black Image on the canvas and starts hidden.
        tunnel.fadeIn = Inactive(Obj("TunnelFade", canvas, new Vector3(640f, 360f, 0f)));
        tunnel.fadeIn.AddComponent<Image>().color = Color.black;

        // The van past the tunnel: the player runs to it and it drives off.
        GameObject van = Obj("Van", root, new Vector3(3f, 0f, 58f));
        // The van stands at (3, 0, 58), and its sign gets SceneToUIPosition.
        Obj("VanSign", van.transform, new Vector3(3f, 3f, 58f)).AddComponent<SceneToUIPosition>();
        // The van camera is aimed at the van's starting position.
        GameObject vanCam = CutsceneCamera("VanCamera", root, new Vector3(12f, 5f, 50f), van.transform.position);
        EscapeFrom escape = Obj("VanEscape", root).AddComponent<EscapeFrom>();
        escape.car = van;
        // The van's path runs from where it stands, z = 58, to z = 120 in 3 seconds.
        escape.carPath = MovingPath("VanPath", root, van.transform, 3f, van.transform.position, new Vector3(3f, 0f, 120f)).gameObject;
        escape.Cam = spawn.PlayerCamera;
        escape.EscapeCam = vanCam;
        escape.carSound = Sound(van, "VanEngine", 3f);
        escape.player = player;
        // hintTarget 1 is level 9's only hint, the one at z = 55 near the van.
        escape.hintTarget = 1;
        PlayerLevelEndEscape run = Obj("RunToVan", root).AddComponent<PlayerLevelEndEscape>();
        // The path is built with no object to move, because the runner is its own child and needs
        // the path's transform first; animationObject is set on the next line.
        CameraPathAnimator runPath = MovingPath("RunPath", root, null, 1f, new Vector3(0f, 0f, 56f), van.transform.position);
        runPath.animationObject = Obj("RunningStickman", runPath.transform, new Vector3(0f, 0f, 56f)).transform;
        run.path = runPath.gameObject;
        run.cam = vanCam;
        run.playerCam = spawn.PlayerCamera;
        run.hudScript = spawn.HUDscript;
        // The arrow comes from StickManEscape on the player, set up in BuildGameplay.
        run.arrow = player.GetComponent<StickManEscape>().ArrowObject;
        run.hintTarget = 1;
        run.player = player;
        run.moveSFX = Sound(run.gameObject, "Run", 1f);
    }

    // ---- level 12: the car comes at shift change, the driver walks off, the player takes it ----

    static void Level12Objects(StickManSpawnManager spawn, GameObject player)
    {
        // The root and the level definition below both use Constants.CarComingLevel, so they refer
        // to the same level.
        Transform root = LevelRoot(Constants.CarComingLevel).transform;
        // Grass runs from z = -2 to 4 and asphalt from z = 4 to 30 (center 17, length 26), so the
        // road's texture starts where the grass ends.
        GroundPatch("Grass", root, new Vector3(0f, 0f, 1f), 8f, 6f);
        GroundPatch("Asphalt", root, new Vector3(0f, 0f, 17f), 8f, 26f);
        // stop is where the coming path ends and the going path starts.
        Vector3 stop = new Vector3(4f, 0f, 22f);
        CarMovement sequence = Obj("CarSequence", root).AddComponent<CarMovement>();
        // The car starts inactive 44 units along x from the stop point, on the same z = 22 line.
        GameObject car = Inactive(Car("GuardCar", root, new Vector3(-40f, 0f, 22f)));
        sequence.carData = car.GetComponent<LevelCar>();
        // The door, the driver and the dummy player are children of the car, so they travel with
        // it.
        sequence.carDoor = Obj("CarDoor", car.transform, new Vector3(-39f, 1f, 21f));
        sequence.driver = Obj("Driver", car.transform, new Vector3(-40f, 0f, 22f));
        sequence.driverAnimator = sequence.driver.AddComponent<Animator>();
        sequence.driver.AddComponent<DifferentIdleAnim>().anim = sequence.driverAnimator;
        sequence.agent = sequence.driver.AddComponent<NavMeshAgent>();
        sequence.agent.speed = 2f;
        sequence.driverTarget = Obj("DriverTarget", root, new Vector3(20f, 0f, 32f));
        // carCamera and CAM are the same object, a child of the car.
        sequence.carCamera = sequence.CAM = Obj("CarCamera", car.transform, new Vector3(-40f, 4f, 14f));
        sequence.carCamera.AddComponent<UnityEngine.Camera>();
        sequence.dummyPlayer = Inactive(Obj("DummyPlayer", car.transform, new Vector3(-40f, 1f, 22f)));
        sequence.dummyPlayer.AddComponent<dummyScript>();
        sequence.carSound = Sound(car, "CarEngine", 2f);
        sequence.carSound.loop = true;
        // Each path takes 3 seconds: in from x = -40 to the stop at x = 4, then out to x = 60.
        sequence.CarComing = MovingPath("CarComingPath", root, car.transform, 3f, car.transform.position, stop);
        sequence.CarGoing = MovingPath("CarGoingPath", root, car.transform, 3f, stop, new Vector3(60f, 0f, 22f));
        sequence.CameraExterior = spawn.PlayerCamera;
        sequence.exitCam = CutsceneCamera("ExitCamera", root, new Vector3(10f, 4f, 12f), stop);
        sequence.cameraFade = Obj("ScreenFade", root).AddComponent<CameraFade>();
        // The sequence gets the HUD's items group, not the HUD component.
        sequence.hud = spawn.HUDscript.hudItems;
        sequence.player = player;
    }

    // ---- level 16: the control tower, the plane, the helicopter ----

    static void Level16Objects(StickManSpawnManager spawn, GameObject player, Transform canvas)
    {
        Transform root = LevelRoot(16).transform;
        // The tower's steel door stands open beside the way in: the player bumps it, not through it.
        Solid("TowerDoor", root, new Vector3(9.1f, 1f, 3f), new Vector3(0.2f, 2f, 2f)).tag = "steelDoor";
        // The control room floor is centered 9.5 up with height 1, so its top is at y = 10, the
        // height of ControlRoom and of the radio hints.
        Solid("ControlRoomFloor", root, new Vector3(30f, 9.5f, 0f), new Vector3(10f, 1f, 10f));
        PlayRandomAnnouncements speakers = Obj("Announcements", root).AddComponent<PlayRandomAnnouncements>();
        speakers.audioSource = Audio(speakers.gameObject);
        // Three announcement clips of 4, 3 and 5 seconds.
        speakers.announcements = new[] { new AudioClip("FlightBoarding", 4f), new AudioClip("FlightDelayed", 3f), new AudioClip("SecurityCheck", 5f) };

        // The plane waits on the runway; the tower's order stops its take-off.
        GameObject plane = Inactive(Obj("Plane", root, new Vector3(30f, 0f, 30f)));
        // The plane starts inactive under the level root; its door trigger and back door are its
        // children, so they are hidden with it. ControlTower itself is created at the top level,
        // not under the root.
        StopPlanFromTakeOff tower = Obj("ControlTower").AddComponent<StopPlanFromTakeOff>();
        tower.playerController = player.GetComponent<Controller3DExample>();
        tower.playerAgent = player.GetComponent<NavMeshAgent>();
        tower.playerAnimator = player.GetComponent<Animator>();
        // Hint targets 1 to 3 follow level 16's first three hints: the tower, the radio and the
        // way back down. The fourth, boarding, belongs to the take-off and car scripts.
        tower.hintTargetToEnterControlTower = 1;
        tower.hintTargetToStopPlan = 2;
        tower.hintTargetToExitControlTower = 3;
        tower.camFade = tower.gameObject.AddComponent<CameraFade>();
        // Plan and plan are set to the same plane.
        tower.Plan = tower.plan = plane;
        tower.plantakeOffSpeed = 3f;
        tower.playerObj = player;
        tower.controlTowerEnterTarget = Obj("ControlRoom", root, new Vector3(30f, 10f, 0f));
        tower.controlTowerExitTarget = Obj("TowerExit", root, new Vector3(8f, 0f, 6f));
        // An inactive window on the canvas, holding its text and a glowing Image.
        tower.showPlantakeOffUiWindow = Inactive(Obj("PlaneTakeOffWindow", canvas, new Vector3(640f, 520f, 0f)));
        Label("PlaneTakeOffText", tower.showPlantakeOffUiWindow.transform, new Vector3(640f, 520f, 0f), "Tower to runway: abort take-off!");
        Obj("Glow", tower.showPlantakeOffUiWindow.transform, new Vector3(640f, 520f, 0f)).AddComponent<Image>().gameObject.AddComponent<UGUISpriteGlowAnimation>();
        tower.playerCam = spawn.PlayerCamera.GetComponent<UnityEngine.Camera>();
        // Collects the buttons under hudItems, leaving out any under a level root.
        // GetComponentsInChildren without includeInactive skips inactive objects, so the hidden
        // ClimbLadder button is not in the list, while Attack, Jump and Sneak are if they are
        // still active at this point.
        tower.buttons = spawn.HUDscript.hudItems.GetComponentsInChildren<Button>().Where(b => b.GetComponentInParent<EnableLevelEscape>() == null).Select(b => b.gameObject).ToArray();

        // Boarding the stopped plane: the cockpit view, then the take-off with the car driven in.
        PlayerHightJackPlan cockpit = Trigger("PlaneDoor", plane.transform, new Vector3(28f, 1f, 31f), new Vector3(2f, 2f, 2f)).AddComponent<PlayerHightJackPlan>();
        cockpit.playerController = tower.playerController;
        // GetComponentInParent works because the main camera is a child of CameraPivot, which
        // holds the CameraSwitch.
        cockpit.camSwitch = spawn.PlayerCamera.GetComponentInParent<CameraSwitch>();
        // One cinematic camera serves both the take-off and the car script.
        GameObject cineCam = CutsceneCamera("TakeOffCamera", root, new Vector3(10f, 8f, 50f), new Vector3(30f, 0f, 60f));
        HighJackPlan takeOff = Obj("PlaneHijack", root).AddComponent<HighJackPlan>();
        takeOff.hintTarget = 4;
        takeOff.player = player;
        takeOff.playerCam = spawn.PlayerCamera;
        // The take-off path runs along the runway from z = 60 to 120, then climbs to y = 40 at z =
        // 200, over 8 seconds.
        takeOff.planPath = MovingPath("TakeOffPath", root, plane.transform, 8f, new Vector3(30f, 0f, 60f), new Vector3(30f, 0f, 120f), new Vector3(30f, 40f, 200f)).gameObject;
        takeOff.hud = spawn.HUDscript;
        takeOff.cineCam = cineCam;
        takeOff.planSFX = Sound(takeOff.gameObject, "JetEngine", 8f);
        GameObject escapeCar = Obj("EscapeCar", root, new Vector3(20f, 0f, 50f));
        F9Escape f9 = escapeCar.AddComponent<F9Escape>();
        // The car path goes from the car's spot to (29, 0, 56) in 3 seconds; f9Path is that same
        // path's object.
        f9.CarPath = MovingPath("CarIntoPlanePath", root, escapeCar.transform, 3f, escapeCar.transform.position, new Vector3(29f, 0f, 56f));
        f9.f9Path = f9.CarPath.gameObject;
        f9.hintTarget = 4;
        f9.hud = spawn.HUDscript;
        f9.cam = spawn.PlayerCamera;
        f9.cineCam = cineCam;
        f9.planBackDoor = Obj("PlaneBackDoor", plane.transform, new Vector3(30f, 1f, 26f));
        f9.camTarget = Obj("CameraPanTarget", root, new Vector3(0f, 12f, 40f));
        f9.camPanSpeed = 4f;
        f9.car = escapeCar;
        f9.player = player;
        f9.carSFX = Sound(escapeCar, "CarEngine", 3f);
        // The car script reuses the take-off's jet source rather than making another.
        f9.jetSFX = takeOff.planSFX;

        // The helicopter on its pad: touching it flies the player out.
        GameObject heli = Solid("Helicopter", root, new Vector3(-12f, 1.5f, 10f), new Vector3(4f, 3f, 6f));
        // The helicopter box is 3 tall and centered at 1.5, so it spans y = 0 to 3; the rotor sits
        // just above it at 3.2.
        Obj("Rotor", heli.transform, new Vector3(-12f, 3.2f, 10f)).AddComponent<RotateCopter>().rotateSpeed = 0.3f;
        HeliEscape fly = heli.AddComponent<HeliEscape>();
        fly.playerCam = spawn.PlayerCamera;
        fly.HeliCam = CutsceneCamera("HeliCamera", root, new Vector3(-20f, 6f, 0f), heli.transform.position);
        // The heli camera is aimed at the helicopter and given it as its rotation center.
        fly.HeliCam.AddComponent<CFX_Demo_RotateCamera>().rotationCenter = heli.transform;
        // HeliPath lifts the helicopter from its pad to (-12, 30, 60) over 5 seconds.
        fly.heli = MovingPath("HeliPath", root, heli.transform, 5f, heli.transform.position, new Vector3(-12f, 30f, 60f));
        fly.heliSound = Sound(heli, "Rotor", 5f);
    }

    // ---- level 20: the snowy dock, the guards' car, the friend to bring out, the jet ----

    static void Level20Objects(StickManSpawnManager spawn, GameObject player)
    {
        Transform root = LevelRoot(20).transform;
        // The snow patch is 30 by 44, covering x from -15 to 15 and z from -2 to 42, and so the
        // dock at z = 40.
        GroundPatch("Snow", root, new Vector3(0f, 0f, 20f), 30f, 44f);
        Obj("IslandAmbience", root).AddComponent<AlcatrazSoundManager>();
        SnowFallRandomize snow = Obj("SnowStorm", root, new Vector3(0f, 10f, 20f)).AddComponent<SnowFallRandomize>();
        snow.snow = snow.gameObject.AddComponent<ParticleSystem>();
        snow.fog = Obj("Fog", snow.transform).AddComponent<ParticleSystem>();
        GameObject bay = Obj("Bay", root, new Vector3(0f, -0.2f, 70f));
        // The chained assignment gives the renderer its new material and keeps it in water for the
        // shader values set next.
        Material water = bay.AddComponent<MeshRenderer>().sharedMaterial = new Material { name = "BayWater" };
        water.SetVector("WaveSpeed", new Vector4(9f, 4.5f, -8f, -3.5f));
        water.SetFloat("_WaveScale", 0.1f);
        bay.AddComponent<UnityStandardAssets.Water.WaterBasic>();
        bay.AddComponent<ScrollingUVs_Layers>().uvAnimationRate = new Vector2(0.05f, 0.02f);
        GameObject sleeper = Obj("SleepingGuard", root, new Vector3(-12f, 0f, 4f));
        Sound(sleeper, "Snore", 1.5f);
        // The snoring guard has a Snore source and SleepingStickmanSnore.
        sleeper.AddComponent<SleepingStickmanSnore>();

        // The guards' car, pushed into the bay at the first hint, with its splash.
        GameObject guardCar = Car("GuardsCar", root, new Vector3(-4f, 0f, 14f));
        // The guards' car stands at (-4, 0, 14). CarDump is made at the top level, not under the
        // root, and is given the level (20) and hint (1) itself.
        DumpCarInWater dump = Obj("CarDump").AddComponent<DumpCarInWater>();
        dump.targetLevel = 20;
        dump.targetHint = 1;
        dump.car = guardCar;
        // The dump path runs from the car at z = 14 down to y = -3 at z = 56 in 3 seconds. The
        // splash is a child of the path at z = 52, just before its end.
        CameraPathAnimator dumpPath = MovingPath("CarDumpPath", root, guardCar.transform, 3f, guardCar.transform.position, new Vector3(-4f, -3f, 56f));
        dump.carDumpPath = dumpPath.gameObject;
        dump.playerController = player.GetComponent<Controller3DExample>();
        dump.playerAnimator = player.GetComponent<Animator>();
        dump.player = player;
        dump.agent = player.GetComponent<NavMeshAgent>();
        // PushSpot is 3 units behind the car on z, at the same spot as level 20's first hint.
        dump.standPos = Obj("PushSpot", root, new Vector3(-4f, 0f, 11f));
        GameObject splashes = Obj("SplashFX", dumpPath.transform, new Vector3(-4f, 0f, 52f));
        splashes.AddComponent<CFX_AutodestructWhenNoChildren>();
        GameObject splash = Obj("Splash", splashes.transform, new Vector3(-4f, 0f, 52f));
        splash.AddComponent<ParticleSystem>();
        splash.AddComponent<CFX_ShurikenThreadFix>();
        splash.AddComponent<CFX3_AutoStopLoopedEffect>();
        CFX3_Demo_Translate spray = splash.AddComponent<CFX3_Demo_Translate>();
        spray.speed = 1f;
        spray.rotation = spray.axis = Vector3.up;
        // The splash gets DestroyAfterTime with a wait of 4.
        splash.AddComponent<DestroyAfterTime>().waitTime = 4f;

        // The getaway car, hooked up by a jet at the second hint.
        GameObject holder = Obj("CameraHolder", root, new Vector3(0f, 8f, 6f));
        // The camera holder carries CameraEffects, and the car camera is made its child below.
        holder.tag = "cameraholder";
        holder.AddComponent<CameraEffects>();
        GameObject getaway = Trigger("GetawayCar", root, new Vector3(-10f, 1f, 22f), new Vector3(2f, 1.5f, 4f));
        GameObject jet = Trigger("Jet", root, new Vector3(40f, 20f, 22f), new Vector3(4f, 4f, 4f));
        jet.tag = "jet";
        F8Escape f8 = getaway.AddComponent<F8Escape>();
        // The hook is one unit below the jet.
        f8.hookScale = Obj("Hook", jet.transform, new Vector3(40f, 19f, 22f)).transform;
        f8.jet = jet;
        f8.player = player;
        f8.playerCam = spawn.PlayerCamera;
        f8.CarCam = CutsceneCamera("CarCam", holder.transform, new Vector3(0f, 8f, 6f), new Vector3(0f, 2f, 22f));
        // The jet path runs from the jet to (7.5, 1, 22), one unit above carTarget, then on to
        // (-40, 30, 22), over 6 seconds.
        f8.JetPath = MovingPath("JetPath", root, jet.transform, 6f, jet.transform.position, new Vector3(7.5f, 1f, 22f), new Vector3(-40f, 30f, 22f));
        f8.carSFX = Sound(getaway, "CarEngine", 3f);
        f8.jetSFX = Sound(jet, "JetEngine", 6f);
        // hintTarget 2 is level 20's second hint, at the getaway car.
        f8.hintTarget = 2;
        f8.carTarget = Obj("CarTarget", root, new Vector3(7.5f, 0f, 22f));
        f8.carSpeed = 0.1f;

        // The friend to bring out: it follows the player after a while; at the dock the level is won.
        GameObject friend = Obj("Friend", root, new Vector3(3f, 0f, 2f));
        // The friend is tagged as a civilian.
        friend.tag = Constants.TANK3D_TAG_CIVILIAN;
        friend.AddComponent<CapsuleCollider>().center = Vector3.up;
        // The friend's body is kinematic, so physics forces do not move it.
        friend.AddComponent<Rigidbody>().isKinematic = true;
        civillanCinematics escort = friend.AddComponent<civillanCinematics>();
        escort.self = friend.AddComponent<NavMeshAgent>();
        // The agent stops 1.5 units short of its destination; the escort's target is the player.
        escort.self.stoppingDistance = 1.5f;
        escort.anim = friend.AddComponent<Animator>();
        Audio(friend);
        escort.hitSound = new AudioClip("FriendHit", 0.4f);
        escort.DeathSound = new AudioClip("FriendDeath", 1f);
        escort.target = player;
        // The safe area, Dock, is at z = 40, where level 20's escape checkpoint is placed.
        escort.safeArea = Obj("Dock", root, new Vector3(0f, 0f, 40f));
        escort.health = 15f;
        escort.healthBar = Obj("FriendHealth", friend.transform, new Vector3(3f, 2.4f, 2f));
        escort.healthBar.AddComponent<pointToCamera>();
        escort.isEscapeLevel = true;

        // The night's intro types itself out, then the harbour shows: a jet-ski with its rider, and
        // the guards' boat that shadows it.
        Transform harbour = Inactive(Obj("Harbour", root)).transform;
        // The harbour group starts inactive; the typing script holds it as boatScene and the intro
        // text as prisoneScene.
        TextMesh intro = Obj("Intro", root, new Vector3(0f, 3f, 6f)).AddComponent<TextMesh>();
        intro.text = "Snow over the bay. The last boat leaves tonight.";
        LetterByLetterPrinting typing = intro.gameObject.AddComponent<LetterByLetterPrinting>();
        Audio(intro.gameObject);
        typing.boatScene = harbour.gameObject;
        typing.prisoneScene = intro.gameObject;
        typing.SoundToActive = Obj("Waves", root);
        // The Waves object gets a 30-second clip on a looping source.
        Sound(typing.SoundToActive, "Waves", 30f).loop = true;
        GameObject jetSki = Obj("JetSki", harbour, new Vector3(6f, 0f, 46f));
        ShipController ski = jetSki.AddComponent<ShipController>();
        ski.turret = Obj("Turret", jetSki.transform, new Vector3(6f, 1f, 46f)).transform;
        ski.turret.gameObject.AddComponent<AimScript>().moveSpeed = 1f;
        // The rocket prefab has a Rigidbody without gravity and carries DestroyAfterTime with a
        // wait of 2.
        ski.rocket = EngineHost.NewPrefab("Rocket").AddComponent<Rigidbody>();
        ski.rocket.useGravity = false;
        ski.rocket.gameObject.AddComponent<DestroyAfterTime>().waitTime = 2f;
        DoubleJoyStickController sticks = jetSki.AddComponent<DoubleJoyStickController>();
        // The same ship controller is given to the joystick controller, which has one stick for
        // driving and one for the turret.
        sticks.Tank = ski;
        sticks.TankControlJoyStick = Obj("DriveStick", jetSki.transform).AddComponent<UMJDemo_Joystick>();
        sticks.TurretControlJoyStick = Obj("TurretStick", jetSki.transform).AddComponent<UMJDemo_Joystick>();
        // The keys come after the joysticks: a joystick left alone idles the ski, then the keys drive it.
        jetSki.AddComponent<KeyBoardController>().Tank = ski;
        GameObject rider = Obj("Rider", jetSki.transform, new Vector3(6f, 0.5f, 46f));
        rider.AddComponent<Animator>();
        rider.AddComponent<jetsky_sitting_style>();
        rider.AddComponent<temp_follow>();
        GameObject boat = Obj("GuardBoat", harbour, new Vector3(20f, 0f, 70f));
        // The guard boat's agent has speed 2, and boatFollow targets the jet-ski.
        boat.AddComponent<NavMeshAgent>().speed = 2f;
        boat.AddComponent<boatFollow>().target = jetSki.transform;
    }

    // ---- the levels' definitions ----

    static HintDesc HintSpot(StickManSpawnDef def, Vector3 position, string desc)
    {
        // Adds a HintDesc to a new marker. Unlike HurdleSpot, it does not add the hint to the
        // definition, so callers assign def.PopUpDes themselves.
        HintDesc hint = Marker(def, "Hint", position).gameObject.AddComponent<HintDesc>();
        hint.desc = desc;
        return hint;
    }

    static HurdleData HurdleSpot(StickManSpawnDef def, int id, Vector3 position, float damage)
    {
        // The marker name carries the id, e.g. Hurdle3. The hurdle is appended by building a new
        // array one longer than def.hurdle_positions, so that array must not be null before the
        // first call.
        HurdleData hurdle = Marker(def, "Hurdle" + id, position).gameObject.AddComponent<HurdleData>();
        hurdle.prefabID = id;
        hurdle.Damage_cost = damage;
        def.hurdle_positions = def.hurdle_positions.Concat(new[] { hurdle }).ToArray();
        return hurdle;
    }

    static LightsSpawner LightSpot(StickManSpawnDef def, int number, Vector3 position)
    {
        // Like HintSpot, this does not add to the definition; callers set def.Lights themselves.
        LightsSpawner light = Marker(def, "Light", position).gameObject.AddComponent<LightsSpawner>();
        light.LightNumber = number;
        return light;
    }

    static void HazardAndEscapeLevels()
    {
        // What a bullet leaves where it hits (BulletController loads it).
        GameObject impact = EngineHost.NewPrefab("BulletImpact");
        // The impact prefab is registered under the BulletImpact name.
        impact.AddComponent<ParticleSystem>();
        impact.AddComponent<DestroyBulletImpact>();
        EngineHost.RegisterResource("BulletImpact", impact);

        // Level 9 lays one hurdle of each id 0 to 7, five units apart from z = 5 to 40 (ids 1, 0,
        // 2, 3, 4, 5, 6, 7 in that order), and its only hint at z = 55.
        StickManSpawnDef def = Level(9, "The factory is on fire! Get past the traps, through the tunnel, and out in the van.");
        def.isEscapeLevel = false;
        HurdleData spikes = HurdleSpot(def, 1, new Vector3(0f, 0f, 5f), 20f);
        // The spike tiles move between 0 and -1.2, taking 2 seconds each way.
        spikes.Twean_value_up = 0f;
        spikes.Twean_value_down = -1.2f;
        spikes.spike_up_time = spikes.spike_down_time = 2f;
        HurdleSpot(def, 0, new Vector3(-2f, 0f, 10f), 15f);
        HurdleData ball = HurdleSpot(def, 2, new Vector3(0f, 4f, 15f), 20f);
        ball.spikes_ball_angle = 40f;
        ball.spikes_ball_speed = 1.5f;
        HurdleData dragon = HurdleSpot(def, 3, new Vector3(-3f, 0f, 20f), 1f);
        // The dragon head is turned 90 degrees about y and deals 1.
        dragon.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        dragon.flame_in_time = dragon.flame_out_time = 2f;
        dragon.flame_range = 4f;
        // Ids 4, 5 and 7 get 0 as their damage; the spikes on id 4's prefab carry their own
        // damage_cost of 10.
        HurdleSpot(def, 4, new Vector3(0f, 2f, 25f), 0f);
        HurdleData tile = HurdleSpot(def, 5, new Vector3(2f, 0f, 30f), 0f);
        tile.Tile_movement = 2f;
        tile.floating_speed = 1f;
        HurdleData balls = HurdleSpot(def, 6, new Vector3(0f, 4f, 35f), 15f);
        balls.spikes_ball_angle = 30f;
        balls.spikes_ball_speed = 2f;
        balls.is_around_x_axis = true;
        HurdleData drop = HurdleSpot(def, 7, new Vector3(0f, 0.3f, 40f), 0f);
        drop.tile_drop_time = 1f;
        drop.tile_destroy_time = 3f;
        def.PopUpDes = new[] { HintSpot(def, new Vector3(0f, 0f, 55f), "The van! Run for it.") };

        def = Level(Constants.CarComingLevel, "The guards' car comes at shift change. Let the driver walk off, then take the car.");
        def.isEscapeLevel = false;
        // Three hints lead up the road; the last, at (4, 0, 19), is 3 units short of the car's
        // stop point (4, 0, 22).
        def.PopUpDes = new[]
        {
            HintSpot(def, new Vector3(0f, 0f, 6f), "The shift changes soon: a car will come down this road."),
            HintSpot(def, new Vector3(0f, 0f, 12f), "Here it comes. Keep back until the driver walks off."),
            HintSpot(def, new Vector3(4f, 0f, 19f), "The car is yours: drive off!")
        };
        def.Lights = new[] { LightSpot(def, 1, new Vector3(-6f, 0f, 18f)) };

        def = Level(16, "A plane is taking off. Get into the control tower, stop it, and fly out.");
        def.isEscapeLevel = false;
        // The hints follow the tower: first outside near TowerExit (8, 0, 6), then two in the
        // control room at y = 10 either side of ControlRoom (30, 10, 0), then at (28, 0, 62) on
        // the runway.
        def.PopUpDes = new[]
        {
            HintSpot(def, new Vector3(8f, 0f, 8f), "The control tower: slip inside."),
            HintSpot(def, new Vector3(30f, 10f, 3f), "The radio: order the plane to stop."),
            HintSpot(def, new Vector3(30f, 10f, -3f), "Done. Back down before the guards come."),
            HintSpot(def, new Vector3(28f, 0f, 62f), "Board the plane and take it!")
        };
        // Two lights of number 0 stand 4 units either side of x = 30.
        def.Lights = new[] { LightSpot(def, 0, new Vector3(26f, 0f, 40f)), LightSpot(def, 0, new Vector3(34f, 0f, 40f)) };
        // A guard with his back to the player: knocked out, his uniform is the player's; the tower
        // is the lookout floor.
        LevelPositionData guard = Marker(def, "Guard", new Vector3(0f, 0f, 1.5f)).gameObject.AddComponent<LevelPositionData>();
        // One placed guard, 1.5 along z, with 40 health, texture changing and texture id 2;
        // def.positions holds only him.
        guard.health = 40f;
        guard.is_TextureChangingEnemy = true;
        guard.TextureId = 2;
        def.positions = new[] { guard };
        // { 1 } selects the lookout floor, the second entry of spawn.Floors.
        def.Floors = new[] { 1 };

        def = Level(20, "Bring your friend to the dock through the snow, or dump the guards' car and call the jet.");
        // Both snow flags are set in one chained assignment.
        def.isSnowFall = def.isInSnow = true;
        def.RewardType = RewardType.ESCORT;
        // The escape checkpoint is put at the dock, the same point as the friend's safe area.
        def.EscapeCheckPint.position = new Vector3(0f, 0f, 40f);
        def.PopUpDes = new[]
        {
            HintSpot(def, new Vector3(-4f, 0f, 11f), "The guards' car: push it into the bay."),
            HintSpot(def, new Vector3(-10f, 0f, 17f), "A getaway car! The jet will hook it.")
        };
        HurdleSpot(def, 0, new Vector3(6f, 0f, 20f), 15f);
        // A floor fire (id 0) and a dragon head (id 3) turned -90 about y, with flame times of 1.5
        // in and 3 out.
        HurdleData gate = HurdleSpot(def, 3, new Vector3(10f, 0f, 30f), 1f);
        gate.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
        gate.flame_in_time = 1.5f;
        gate.flame_out_time = 3f;
    }
}
