// The objective levels (doors, keys, passwords, vaults; heists and carried
// objectives): 6 key card and cells, 10 airport, 11 bank, 13 donkey, 14 flower, 15 garbage
// basket, 17 campfire, 18 torch. Each level's set piece is a floor of the gameplay scene that only
// that level turns on (StickManSpawnDef.Floors); the player gets the scripts these levels drive,
// and its Animator the clips' events.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// The objective level definitions come first, then the hazard and escape levels, then the
    /// combat pieces.
    /// </summary>
    static partial void AddObjectiveLevels()
    {
        Objectives.Levels();
        HazardAndEscapeLevels();
        CombatLevelPieces();
    }

    /// <summary>
    /// The objective pieces are built first, so the player's hand, clips and scripts they add are
    /// in place before the hazard and escape pieces and the cameras.
    /// </summary>
    static partial void AddObjectivePrefabs(StickManSpawnManager spawn)
    {
        Objectives.Prefabs(spawn);
        HazardAndEscapePrefabs(spawn);
        CamerasAndHints(spawn);
    }

    static class Objectives
    {
        /// <summary>
        /// A point on the ground: y is 0, so pieces placed with it stand at floor level.
        /// </summary>
        static Vector3 At(float x, float z) { return new Vector3(x, 0f, z); }

        static AudioSource Sound(GameObject go, string clip)
        {
            // Every objective sound passes 2 as the third argument.
            return Scenes.Sound(go, clip, 2f);
        }

        static TextMesh Text3D(string name, Transform parent, Vector3 position, string text)
        {
            TextMesh mesh = Obj(name, parent, position).AddComponent<TextMesh>();
            mesh.text = text;
            return mesh;
        }

        static GameObject Tagged(GameObject go, string tag)
        {
            // The object is returned, so the tag can be set inside a chain of calls.
            go.tag = tag;
            return go;
        }

        // A trigger standing on the ground, as tall as the player.
        static GameObject Zone(string name, Transform parent, float x, float z, float size)
        {
            // A box trigger two high and size wide in x and z, placed at ground level.
            GameObject go = Trigger(name, parent, At(x, z), new Vector3(size, 2f, size));
            // Raising the centre by one puts the box's bottom on the ground. With a height of 2,
            // it spans from y 0 to 2 above its pivot.
            go.GetComponent<BoxCollider>().center = Vector3.up;
            return go;
        }

        static HintDesc Hint(Transform parent, float z, string desc)
        {
            // Each hint is a 2 by 2 zone on the centre line at depth z.
            HintDesc hint = Zone("Hint", parent, 0f, z, 2f).AddComponent<HintDesc>();
            hint.desc = desc;
            // The hint text floats 3 up above the zone and starts hidden; the desc string is kept
            // on the HintDesc.
            hint.descText = Text3D("HintText", hint.transform, new Vector3(0f, 3f, z), "");
            hint.descText.gameObject.SetActive(false);
            return hint;
        }

        // A wall from (x0, z0) to (x1, z1), along x or along z.
        static void Wall(Transform f, float x0, float z0, float x1, float z1)
        {
            // The wall is centred between its ends and is 2 high. Ends must be given low to high:
            // a wall along x has z1 - z0 = 0, so its thickness becomes 0.2. For example, Wall(-10,
            // -2, 10, -2) gives a box at (0, 1, -2) of size (20, 2, 0.2).
            Solid("Wall", f, new Vector3((x0 + x1) / 2f, 1f, (z0 + z1) / 2f), new Vector3(Mathf.Max(x1 - x0, 0.2f), 2f, Mathf.Max(z1 - z0, 0.2f)));
        }

        // Walls round the floor, 10 to either side, from z -2 to end, and across it at z but for a
        // way through from x0 to x1.
        static void Walls(Transform f, float end, float z, float x0, float x1)
        {
            // The back wall sits at z -2, the far wall at end, and the side walls at x -10 and 10
            // join them. The floor is therefore enclosed 20 wide.
            Wall(f, -10f, -2f, 10f, -2f);
            Wall(f, -10f, end, 10f, end);
            Wall(f, -10f, -2f, -10f, end);
            Wall(f, 10f, -2f, 10f, end);
            // For example, Walls(f, 22, 8, -2, 2) closes the floor from z -2 to 22 and leaves a
            // 4-wide opening at z 8.
            Across(f, z, x0, x1);
        }

        // A wall across the floor at z but for a way through from x0 to x1.
        static void Across(Transform f, float z, float x0, float x1)
        {
            // The two halves run from the side walls to the edges of the opening. Across(f, 13,
            // -1, 1) leaves a 2-wide way through at z 13.
            Wall(f, -10f, z, x0, z);
            Wall(f, x1, z, 10f, z);
        }

        static GameObject Prefab(string name, string tag)
        {
            // A tagged template with a trigger box of default size. Callers resize the box where a
            // piece must fill a gap.
            GameObject go = Tagged(EngineHost.NewPrefab(name), tag);
            go.AddComponent<BoxCollider>().isTrigger = true;
            return go;
        }

        // ---- level definitions ----

        public static void Levels()
        {
            EngineHost.RegisterResource("particleEffects/Fire_01", EngineHost.NewPrefab("Fire_01"));
            EngineHost.RegisterResource("particleEffects/HammerEffect", EngineHost.NewPrefab("HammerEffect"));

            // Level 6 is not an escape level. Its keys, card and computer room are markers on the
            // level definition.
            StickManSpawnDef def = Level(6, "Take the key and the key card, free your friend and type the code on the wall into the computer.");
            def.Key = Marker(def, "Key", At(0f, 4f));
            // The rusty key is the one wrong key, set apart from the real key at the same depth.
            def.WrongKey = new[] { Marker(def, "RustyKey", At(3f, 4f)) };
            def.CardPosition = Marker(def, "KeyCard", At(-3f, 4f));
            def.ComputerRoomPos = Marker(def, "ComputerRoom", At(0f, 16f));
            def.TextOnWall = new[] { Text3D("CodeOnWall", def.transform, new Vector3(2f, 2f, 15f), "CODE 1947") };
            def.TextOnWall[0].fontSize = 40;
            // The password is the same text the wall shows after "CODE".
            def.password = "1947";
            def.isEscapeLevel = false;

            def = Level(10, "Put your bag on the scanner, pass the metal detector and take a bag off the belt.");
            // This hint is a plain object with a HintDesc and no trigger zone, unlike the ones
            // built by Hint. It is listed as the level's pop-up description.
            HintDesc hint = Obj("ScannerHint", def.transform, At(0f, 3f)).AddComponent<HintDesc>();
            hint.desc = "Leave your bag on the scanner";
            def.PopUpDes = new[] { hint };
            Guard(def, 8f, 22f);
            // The escape check point is moved just past the guard, who stands at z 22.
            def.EscapeCheckPint.position = At(0f, 26f);

            def = Level(Constants.bankLevel, "Rob the bank: blow the vault open, take the diamond and get out before the time runs out.");
            // The bank level has a time limit of 120.
            def.levelDuration = 120f;
            def.DiamondPosition = Marker(def, "Diamond", At(0f, 13f));
            // A single teller, with one point to go to at the counter.
            def.civilians = new[] { Obj("Teller", def.transform, At(6f, 6f)).AddComponent<CivilianData>() };
            def.civilians[0].points = new[] { Marker(def, "Counter", At(6f, 7f)) };
            Guard(def, 6f, 16f);
            def.EscapeCheckPint.position = At(0f, 18f);
            def.HammerPos = Marker(def, "HammerPos", At(-2f, 3f));
            def.WrenchPos = Marker(def, "WrenchPos", At(2f, 3f));

            def = Level(Constants.donkeyLevel, "Paint the donkey to fool its buyer, then take the clothes box and change in the barn.");
            // The donkey level is the second level here, after level 6, that is not an escape
            // level. It gets a guard but no escape point.
            def.isEscapeLevel = false;
            Guard(def, 8f, 20f);
            def = Level(Constants.flowerLevel, "Get a gift at the store, pick a flower and give it to your girlfriend.");
            Guard(def, 8f, 20f);
            def.EscapeCheckPint.position = At(-4f, 30f);
            def = Level(Constants.gerbageThrowLevel, "Put the garbage basket on the principal's head and slip out while she can't see.");
            Guard(def, 6f, 18f);
            def.EscapeCheckPint.position = At(0f, 20f);
            def = Level(17, "Light the campfire to draw the guards, fold the tent and slip away.");
            Guard(def, 6f, 14f);
            def.EscapeCheckPint.position = At(0f, 20f);
            def = Level(Constants.TorchLevel, "Light the ground fire to get a torch and find the girl in the cave.");
            // The torch level gets no guard here, only the escape point.
            def.EscapeCheckPint.position = At(0f, 20f);
        }

        static void Guard(StickManSpawnDef def, float x, float z)
        {
            // Each call sets a new array with one guard, so a level has at most the guard from its
            // last call.
            def.positions = new[] { Obj("Guard", def.transform, At(x, z)).AddComponent<LevelPositionData>() };
        }

        // ---- the scene: prefabs, floors and the player's part ----

        public static void Prefabs(StickManSpawnManager spawn)
        {
            // The player is found by its tag, so it must already exist in the scene before these
            // pieces are built.
            GameObject player = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);
            Controller3DExample controls = player.GetComponent<Controller3DExample>();
            StickManEscape escape = player.GetComponent<StickManEscape>();
            Transform hand = Obj("RightHand", player.transform, new Vector3(0.4f, 1.2f, 0.3f)).transform;
            // The torch and the stolen goods are made only when missing. They are added inactive
            // under the new right hand.
            if (controls.Torch == null) controls.Torch = Inactive(Obj("Torch", hand));
            if (escape.stolenGoods == null) escape.stolenGoods = Inactive(Obj("StolenGoods", hand));
            // The bribed guard walks to its idle place (shoutScript).
            if (spawn.enemyPrefabs[0].GetComponent<MoveToIdlePosition>() == null)
                spawn.enemyPrefabs[0].AddComponent<MoveToIdlePosition>().enabled = false;

            Animator anim = player.GetComponent<Animator>();
            anim.AddEvent("ChangeColth", 1f, "GetGuardTexture");
            PlayerTexture texture = player.AddComponent<PlayerTexture>();
            texture.playerMaterial = spawn.playerMaterial;
            // The textures and materials here carry only a name.
            texture.guardTexture = new Texture { name = "GuardUniform" };
            ClothesChange clothes = player.AddComponent<ClothesChange>();
            clothes.PLayerMesh = Obj("Body", player.transform).AddComponent<SkinnedMeshRenderer>();
            clothes.policemanmat = new Material { name = "Policeman" };

            // The key card prefab is tagged "Card". The wrong key's prefab carries no tag.
            spawn.Card = Prefab("KeyCard", "Card");
            spawn.WrongKeyPrefab = Prefab("RustyKey", "Untagged");
            spawn.TextMeshOnWall = EngineHost.NewPrefab("WallText");
            spawn.TextMeshOnWall.AddComponent<TextMesh>();

            // Each builder calls Floor, which appends to spawn.Floors. So floor indices follow
            // this order: with k floors already present, the cell block gets k, the airport k + 1,
            // and so on up to the cave at k + 7.
            CellBlock(spawn, player);
            Airport(spawn, player, hand);
            Bank(spawn, player, hand);
            Farm(spawn, player, hand);
            Hostel(spawn, player, hand);
            School(spawn, player, hand);
            Camp(spawn);
            Cave(spawn, player, hand);
        }

        // A part of the scene that only level n turns on, with its map.
        static Transform Floor(StickManSpawnManager spawn, int n, string name)
        {
            GameObject floor = Inactive(Obj(name));
            // The level's floor list is replaced by the single index the new floor will have. If
            // spawn.Floors holds 3 entries, level n gets {3} and the array then holds 4.
            levels[n].Floors = new[] { spawn.Floors.Length };
            spawn.Floors = spawn.Floors.Append(floor).ToArray();
            // A map sprite is appended with each floor, so topImages keeps pace with Floors as
            // long as both start with the same length.
            spawn.topImages = spawn.topImages.Append(new Sprite { name = name + "Map" }).ToArray();
            return floor.transform;
        }

        // Level 6: the key door, the key-card doors, the cells and the computer that switches the
        // lasers off.
        static void CellBlock(StickManSpawnManager spawn, GameObject player)
        {
            Transform f = Floor(spawn, 6, "CellBlock");
            // The way to the computer: through the key door, then the card door.
            Walls(f, 22f, 8f, -2f, 2f);
            // The locked door's box is widened to 4 so it fills the opening from x -2 to 2 that
            // Walls leaves at z 8.
            GameObject door = Tagged(Zone("LockedDoor", f, 0f, 8f, 2f), "LockedDoor");
            door.GetComponent<BoxCollider>().size = new Vector3(4f, 2f, 2f);
            // The solid panel, tagged "door", is what blocks the way. The zone around it only
            // detects the player.
            Tagged(Solid("DoorPanel", door.transform, new Vector3(0f, 1f, 8f), new Vector3(4f, 2f, 0.2f)), "door");
            keyPopup popup = door.AddComponent<keyPopup>();
            // The pop-up is tied to level 6; its key text starts hidden and its hand animation
            // starts inactive.
            popup.Destroyable = true;
            popup.msgLevel = 6;
            popup.msg = "Find the key to open this door";
            popup.keymsg = Text3D("KeyMessage", door.transform, new Vector3(0f, 3f, 8f), "");
            popup.keymsg.gameObject.SetActive(false);
            popup.keyicon = Obj("KeyIcon", door.transform, new Vector3(0f, 2.5f, 8f));
            popup.HandAnim = Inactive(Obj("HandAnim", door.transform, new Vector3(0f, 2f, 8f)));

            GameObject friend = Obj("Friend", f, At(3f, 11f));
            // Freed, the friend walks with the player: not in its way.
            CapsuleCollider body = friend.AddComponent<CapsuleCollider>();
            body.center = Vector3.up;
            body.isTrigger = true;
            // The friend's agent starts disabled.
            friend.AddComponent<NavMeshAgent>().enabled = false;
            friend.AddComponent<Animator>();
            friend.AddComponent<Civilian>();
            // The button is built with no action. Its listener is added once the DoorUnlocking on
            // it exists.
            Button unlock = Button("UnlockDoor", f, new Vector3(2f, 1f, 7f), null);
            DoorUnlocking unlocking = unlock.gameObject.AddComponent<DoorUnlocking>();
            unlock.onClick.AddListener(unlocking.OpenTheDoor);
            unlocking.player = player;
            unlocking.PlayerPartner = friend;
            unlocking.DoorOpened = Sound(unlock.gameObject, "DoorOpen");
            // The key count starts at "0".
            unlocking.No_of_key = Text3D("KeyCount", unlock.transform, new Vector3(2f, 1.5f, 7f), "0");
            unlocking.DoorUnlockedText = Text3D("DoorUnlocked", f, new Vector3(0f, 3f, 8f), "Door unlocked!");
            unlocking.DoorUnlockedText.gameObject.SetActive(false);

            // The card door slides along its wall: its frame turns the slide across the way and doubles it.
            Across(f, 13f, -1f, 1f);
            Transform frame = Obj("CardDoorFrame", f, At(0f, 13f)).transform;
            frame.rotation = Quaternion.Euler(0f, 90f, 0f);
            // Turned 90 degrees about y, the frame maps its local z onto world x. The panel's
            // depth of 1, doubled by the scale of 2, then spans 2 along x: the width of the gap
            // from -1 to 1.
            frame.localScale = new Vector3(1f, 1f, 2f);
            GameObject cardDoor = Zone("CardDoor", frame, 0f, 13f, 2f);
            cardDoor.AddComponent<SlidingDoor>();
            Solid("CardDoorPanel", cardDoor.transform, new Vector3(0f, 1f, 13f), new Vector3(0.2f, 2f, 1f));
            Obj("Shutter", f, At(4f, 12f)).AddComponent<doorslidingscript>();
            GameObject wall = Solid("CellWall", f, new Vector3(-6f, 1f, 2f), new Vector3(0.2f, 2f, 4f));
            GameObject swing = Solid("CellDoor", f, new Vector3(-6f, 1f, 5f), new Vector3(0.2f, 2f, 2f));
            // The cell door is frozen in place. Its Door component is handed the wall's collider.
            swing.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            swing.AddComponent<Door>().wall = wall.GetComponent<Collider>();
            Sound(Tagged(Obj("FileCutSound", f), "FileCutSound"), "FileCut");
            GameObject bars = Solid("CellBars", f, new Vector3(-8f, 1f, 14f), new Vector3(2f, 2f, 0.2f));
            bars.AddComponent<HingeJoint>();
            // The cell bars are frozen and the window bars are not, though both hang on a hinge.
            bars.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            bars.AddComponent<DoorCut>();
            GameObject window = Solid("WindowBars", f, new Vector3(8f, 1.5f, 14f), new Vector3(2f, 1f, 0.2f));
            window.AddComponent<HingeJoint>();
            window.AddComponent<Rigidbody>();
            window.AddComponent<level1doorcut>();
            // The file that cuts the bars.
            Object.Instantiate(Tool("File", player, Constants.TANK3D_TAG_File), f).transform.position = At(-4f, 14f);

            InmateController cells = Obj("Cells", f).AddComponent<InmateController>();
            cells.prisoners = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                // Inmates stand at x -9, 3 apart in z. For example, i = 2 gives z 8. Each starts
                // inactive.
                GameObject inmate = cells.prisoners[i] = Inactive(Obj("Inmate" + (i + 1), f, At(-9f, 2f + 3f * i)));
                Inmates inmates = inmate.AddComponent<Inmates>();
                inmates.anim = inmate.AddComponent<Animator>();
                // Each inmate's door is at x -7.5 and the inmate's own depth, between the inmate
                // and the cell wall line.
                inmates.door = Solid("CellDoor" + (i + 1), f, new Vector3(-7.5f, 1f, 2f + 3f * i), new Vector3(0.2f, 2f, 2f));
                inmates.door.AddComponent<Rigidbody>();
            }

            // The computer's keypad: it slides in when the player walks into the computer room.
            Tagged(Trigger("LaserFence", f, new Vector3(0f, 1f, 20f), new Vector3(20f, 2f, 0.2f)), "LaserFence").AddComponent<DoneLaserPlayerDetection>();
            Sound(Tagged(Obj("WrongPasswordSound", f), "WrongPassword"), "Buzz");
            Sound(Tagged(Obj("CorrectPasswordSound", f), "CorrectPassword"), "Chime");
            Transform canvas = Canvas("KeypadCanvas").transform;
            // Parenting the keypad canvas to the floor means it is inactive in the scene with the
            // floor, until level 6 turns the floor on.
            canvas.SetParent(f, false);
            Vector3 off = new Vector3(640f, 1500f, 0f);
            GameObject panel = Obj("PasswordPanel", canvas, off);
            AnimateTweenUsingPositionArray slide = panel.AddComponent<AnimateTweenUsingPositionArray>();
            // Positions[0] is the keypad's place on the screen and Positions[1] the place above it
            // where it starts. This is the same order as the menu panels.
            slide.Positions = new[] { new Vector3(640f, 360f, 0f), off };
            passwordpanel keypad = panel.AddComponent<passwordpanel>();
            keypad.hud = spawn.HUDscript;
            // The hints in turn: the code on the wall, the computer (passed by the right code
            // alone, as it asks for kills no one makes), the lasers off.
            keypad.currentHint = Tagged(Obj("HintSerializer", f), "HintSerializer").AddComponent<HintsSerialActivation>();
            keypad.currentHint.Hints = new[] { Hint(f, 13f, "The code on the wall works the computer"), Hint(f, 16f, ""), Hint(f, 18.5f, "The lasers are off!") };
            keypad.currentHint.Hints[1].enemiesNeedtokilled = 100;
            Text3D("KeypadTitle", panel.transform, off + new Vector3(0f, 250f, 0f), "Type the code");
            keypad.Password = Text3D("Entry", panel.transform, off + new Vector3(0f, 180f, 0f), "");
            keypad.Correct = Text3D("Correct", panel.transform, off + new Vector3(0f, 120f, 0f), "ACCESS GRANTED");
            // "ACCESS GRANTED" and "WRONG CODE" share one place, and both start hidden.
            keypad.Wrong = Text3D("Wrong", panel.transform, off + new Vector3(0f, 120f, 0f), "WRONG CODE");
            keypad.Correct.gameObject.SetActive(false);
            keypad.Wrong.gameObject.SetActive(false);
            for (int d = 0; d < 10; d++)
            {
                // Digits run in a row 60 apart, from x -270 for 0 to +270 for 9, centred under the
                // entry text.
                passwordButton digit = Button(d.ToString(), panel.transform, off + new Vector3(-270f + 60f * d, 0f, 0f), null).gameObject.AddComponent<passwordButton>();
                digit.Password = keypad.Password;
                // digit is declared inside the loop body, so each lambda keeps its own button.
                digit.GetComponent<Button>().onClick.AddListener(() => digit.SendMessage("OnNumberPressed"));
            }
            // Enter, Delete and Exit send their messages to the panel, where the passwordpanel
            // component sits.
            Button("Enter", panel.transform, off + new Vector3(150f, -100f, 0f), () => panel.SendMessage("CheckPassword"));
            Button("Delete", panel.transform, off + new Vector3(0f, -100f, 0f), () => panel.SendMessage("OnBackPressed"));
            Button("Exit", panel.transform, off + new Vector3(-150f, -100f, 0f), () => panel.SendMessage("BackFromPanel"));
            spawn.computerRoom = Prefab("ComputerRoom", "ComputerRoom");
            // The computer room trigger is 3 by 3 and stands on the ground. Entering it is what
            // slides the keypad in.
            spawn.computerRoom.GetComponent<BoxCollider>().size = new Vector3(3f, 2f, 3f);
            spawn.computerRoom.GetComponent<BoxCollider>().center = Vector3.up;
            spawn.computerRoom.AddComponent<computerunlock>().panel = slide;
        }

        // Level 10: the bag the player brings goes on the scanner, the metal detector sounds the
        // alarm, and a bag taken off the baggage belt sets the guards running.
        static void Airport(StickManSpawnManager spawn, GameObject player, Transform hand)
        {
            Transform f = Floor(spawn, 10, "Airport");
            Animator anim = player.GetComponent<Animator>();
            // The carried bag starts inactive in the right hand.
            GameObject carried = Inactive(Obj("CarriedBag", hand));
            PlayerMoveWithBag withBag = player.AddComponent<PlayerMoveWithBag>();
            withBag.playerAnim = anim;
            withBag.bag = carried;
            // Both the bag carrier and the scanner list level 10 alone.
            withBag.levelNums = new List<int> { 10 };
            // The way out is through the metal detector, then past the belt, where a suitcase
            // stands in the way until it is taken.
            Walls(f, 28f, 10f, -1.5f, 1.5f);
            // The belt's gap is 1.4 wide, from -0.7 to 0.7. That is the width of the suitcase's
            // collider, so a suitcase at the belt start closes it.
            Across(f, 16f, -0.7f, 0.7f);
            GameObject suitcase = EngineHost.NewPrefab("Suitcase");
            // The suitcase template is raised to stand on the ground, like the zones.
            suitcase.AddComponent<BoxCollider>().size = new Vector3(1.4f, 2f, 1f);
            suitcase.GetComponent<BoxCollider>().center = Vector3.up;
            PlayerPutBagOnMetalDetector scanner = Obj("BagScanner", f, At(2f, 5f)).AddComponent<PlayerPutBagOnMetalDetector>();
            scanner.hintTarget = 1;
            scanner.playerAnim = anim;
            scanner.playerBag = carried;
            scanner.bagPrefab = suitcase;
            scanner.bagInstansiatePos = Obj("ScannerIn", f, new Vector3(2f, 1f, 5f));
            scanner.targetPos = Obj("ScannerOut", f, new Vector3(2f, 1f, 9f));
            scanner.levelNums = new List<int> { 10 };
            scanner.HolyEffect = EngineHost.NewPrefab("HolyEffect");

            MetalDector gate = Zone("MetalDetector", f, 0f, 10f, 1f).AddComponent<MetalDector>();
            // The detector's box is widened to 3 to fill the 3-wide opening from -1.5 to 1.5 at z
            // 10.
            gate.GetComponent<BoxCollider>().size = new Vector3(3f, 2f, 1f);
            gate.level = 10;
            gate.directionalLight = Obj("TerminalLight", f).AddComponent<Light>();
            gate.metalDetectorSFX = Sound(gate.gameObject, "MetalDetectorAlarm");

            ConveyerBeltController belt = Obj("BaggageBelt", f).AddComponent<ConveyerBeltController>();
            belt.luggageGrandDaddy = Obj("BeltPoints", f);
            belt.luggagePintPos = Obj("BeltStart", f, At(0f, 16f));
            belt.pointPrefab = EngineHost.NewPrefab("BeltPoint");
            belt.pointPrefab.tag = "luggageOnCoveyer";
            // There is one belt point. Its collider is a 1.4-wide, 0.3-high slab resting on the
            // ground.
            belt.TOTAL_POINT = 1;
            BoxCollider beltPoint = belt.pointPrefab.AddComponent<BoxCollider>();
            beltPoint.center = new Vector3(0f, 0.15f, 0f);
            beltPoint.size = new Vector3(1.4f, 0.3f, 1f);
            belt.pointPrefab.AddComponent<CheckConveyerBeltIsEnpty>();
            // The luggage list holds the same suitcase template five times.
            belt.luggageList = new[] { suitcase, suitcase, suitcase, suitcase, suitcase };
            for (int i = 0; i < 2; i++)
                Tagged(Obj("Passenger" + (i + 1), f, At(i * 4f - 2f, 16f)), "conveyerPassenger").AddComponent<Animator>();
            GetBagFromConveyerBelt take = player.AddComponent<GetBagFromConveyerBelt>();
            take.playerAnimator = anim;
            take.playerController = player.GetComponent<Controller3DExample>();
            take.playerHand = hand.gameObject;
            // Both luggage places are offsets from the hand's position at build time.
            take.luggagePos = Obj("LuggagePos", hand, hand.position + new Vector3(0f, -0.3f, 0f));
            take.luggageOnHeadPos = Obj("LuggageOnHeadPos", hand, hand.position + new Vector3(-0.4f, 1f, -0.3f));
            take.levelsForLuggageOnHead = new List<int>();
            take.guidingArrow = player.GetComponent<StickManEscape>().ArrowObject;

            // The escalator to the upper floor, whose lights come on as the player gets there.
            Tagged(Trigger("Foot", player.transform, new Vector3(0f, 0.1f, 0f), new Vector3(0.4f, 0.2f, 0.4f)), "PlayerFoot").layer = IgnoreRaycast;
            Escalator escalator = Obj("Escalator", f, At(-8f, 7f)).AddComponent<Escalator>();
            escalator.anim = escalator.gameObject.AddComponent<Animator>();
            escalator.IsMovingUp = true;
            escalator.Steps = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                // Three steps, 1 apart, from z 6 to 8 along x -8.
                GameObject step = escalator.Steps[i] = Trigger("Step" + (i + 1), escalator.transform, At(-8f, 6f + i), new Vector3(2f, 0.4f, 1f));
                step.AddComponent<EscalatorStepAction>().esc = escalator;
            }
            for (int i = 0; i < 2; i++)
            {
                // The entry is at z 4.5, before the first step, and the exit at 9.5, after the
                // last. Each builds its own EscalatorTop object at z 12.
                PlayerEscalatorInteractPoint point = Trigger(i == 0 ? "EscalatorEntry" : "EscalatorExit", f, At(-8f, 4.5f + 5f * i), new Vector3(2f, 0.4f, 1f)).AddComponent<PlayerEscalatorInteractPoint>();
                point.escalator = escalator;
                point.isPlayerEntryPoint = i == 0;
                point.finalPoint = Obj("EscalatorTop", f, At(-8f, 12f));
            }
            UpdateFloorsStatus lights = Zone("UpperFloorDoor", f, -8f, 14f, 2f).AddComponent<UpdateFloorsStatus>();
            lights.status = true;
            // The upper floor starts inactive. The zone's status is true, and the ground floor and
            // exterior are given as they are.
            lights.floors = new List<GameObject> { Inactive(Obj("UpperFloor", f)) };
            lights.groundFloor = Obj("GroundFloor", f);
            lights.exterior = Obj("Exterior", f);
        }

        // Level 11: the vault opens once the bomb the player plants at it goes off, which starts the
        // alarm and the clock; the diamond, the cash and the locker are there for the taking.
        static void Bank(StickManSpawnManager spawn, GameObject player, Transform hand)
        {
            Transform f = Floor(spawn, Constants.bankLevel, "Bank");
            Animator anim = player.GetComponent<Animator>();
            PlayerPlaceBomb bomb = player.AddComponent<PlayerPlaceBomb>();
            // The bomb starts in the player's hand, at the hand's own position.
            bomb.bomb = Obj("Bomb", hand, hand.position);
            anim.AddEvent("bombPlant", 1f, "PlaceBomb");
            Transform canvas = Canvas("BankCanvas").transform;
            canvas.SetParent(f, false);
            // The robbery hint starts inactive on the bank's canvas. That canvas is parented to
            // the floor, so it is shown only with it.
            player.AddComponent<StartRobbery>().robberyButton = Inactive(Label("RobberyHint", canvas, new Vector3(640f, 600f, 0f), "Walk up to the vault to blow it open").gameObject);
            // The vault zone is 4 wide at z 8, just before the vault.
            Tagged(Zone("VaultZone", f, 0f, 8f, 2f), "startRobbery").GetComponent<BoxCollider>().size = new Vector3(4f, 2f, 2f);

            // The vault door is the way on: a bump at the vault starts the robbery, and the door
            // swings up about its hinge on the left.
            Walls(f, 20f, 10f, -1.5f, 1.5f);
            // The 3-wide vault fills the opening from -1.5 to 1.5 at z 10.
            GameObject vault = Solid("Vault", f, At(0f, 10f), new Vector3(3f, 2f, 0.5f));
            vault.GetComponent<BoxCollider>().center = Vector3.up;
            OpenVault open = vault.AddComponent<OpenVault>();
            open.vaultAnimator = vault.AddComponent<Animator>();
            // Two events fire at 0.2 into the open clip and the third at 4.7.
            open.vaultAnimator.AddEvent("open", 0.2f, "MovePlayerToPlaceBomb");
            open.vaultAnimator.AddEvent("open", 0.2f, "OpenDoorEvent");
            open.vaultAnimator.AddEvent("open", 4.7f, "play_valut_sound");
            vault.AddComponent<VaultSound>();
            Sound(Tagged(Obj("VaultSound", f), "VaultSound"), "Explosion");
            // The door's pivot at x -1.5 is the vault's left edge: half of its width of 3 from its
            // centre at 0.
            open.vault = Obj("VaultDoor", vault.transform, new Vector3(-1.5f, 0f, 10f));
            Solid("VaultDoorPanel", open.vault.transform, new Vector3(0f, 1f, 10f), new Vector3(3f, 2f, 0.5f));
            open.playerAnimator = anim;
            open.player = player;
            // The camera pivot is found by name, so it must already be in the scene.
            open.CAM = GameObject.Find("CameraPivot");
            open.HUD = spawn.HUDscript;
            open.timer = spawn.HUDscript.timerText.gameObject;
            open.light = Obj("AlarmLight", f, new Vector3(0f, 4f, 12f)).AddComponent<Light>();
            open.bankAlerm = Sound(open.light.gameObject, "BankAlarm");
            open.bankAlerm.loop = true;
            // The bomb target is at z 9.6, just in front of the vault's face at 9.75 (a depth of
            // 0.5 centred on 10).
            open.bankBombTarget = Obj("BombTarget", f, new Vector3(0f, 1f, 9.6f));

            spawn.Diamond = Prefab("Diamond", "Untagged");
            PlayerStealGoods goods = spawn.Diamond.AddComponent<PlayerStealGoods>();
            // The diamond has a hint target of -1, where the scanner has 1. Its effects use the
            // vault's alarm light.
            goods.hintTarget = -1;
            goods.allowVisualEffects = true;
            goods.directionalLight = open.light;
            goods.siren = Sound(Obj("Siren", f), "Siren");
            GameObject cash = Obj("CashBundle", f, At(4f, 6f));
            // The cash zone's GetCash is pointed at the bundle object it stands in.
            Zone("Cash", cash.transform, 4f, 6f, 1f).AddComponent<GetCash>().parent = cash;

            // Both lock sounds are on one tagged object.
            GameObject lockSounds = Tagged(Obj("LockBreakSound", f), "LockBreakSound");
            Sound(lockSounds, "LockHit");
            Sound(lockSounds, "LockBreak");
            GameObject locker = Solid("Locker", f, new Vector3(-4f, 1f, 8f), new Vector3(1f, 2f, 1f));
            locker.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            locker.AddComponent<LockerBreak>().gems = EngineHost.NewPrefab("Gems");
            string[] tags = { Constants.HammerDoor, Constants.GlassDoor };
            for (int i = 0; i < 2; i++)
            {
                // Two breakable doors at z 4: i = 0 puts the HammerDoor at x -7 and i = 1 the
                // GlassDoor at x 7.
                GameObject door = Tagged(Zone(tags[i], f, i * 14f - 7f, 4f, 2f), tags[i]);
                Solid("DoorPanel", door.transform, door.transform.position + Vector3.up, new Vector3(2f, 2f, 0.2f));
                door.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                door.AddComponent<Animator>();
                DoorBreakwithHammerhit hits = door.AddComponent<DoorBreakwithHammerhit>();
                // Three hits break a door. The crack effects start inactive.
                hits.HitCount = 3;
                hits.audi = new AudioClip("DoorHit", 1f);
                hits.WoodenDoorBreakEffect = Obj("Splinters", door.transform, door.transform.position).AddComponent<ParticleSystem>();
                hits.CrackedEffect1 = Inactive(Obj("Crack1", door.transform, door.transform.position));
                hits.CrackedEffect2 = Inactive(Obj("Crack2", door.transform, door.transform.position));
            }

            spawn.Hammer = Tool("Hammer", player, Constants.TANK3D_TAG_HAMMER);
            Transform hammer = spawn.Hammer.GetComponent<PlayerPickUpClothBox>().playerhand.transform;
            // The hammer head trigger sits on the hammer held in the hand, tagged as the hammer
            // prop.
            Tagged(Trigger("HammerHead", hammer, hammer.position, Vector3.one), Constants.TANK3D_TAG_HAMMER_Prop);
            spawn.Wrench = Tool("Wrench", player, Constants.TANK3D_TAG_ROD);
        }

        // A tool on the floor, taken on touch into the hand that swings with each attack, where it
        // is tagged for what it hits.
        static GameObject Tool(string name, GameObject player, string tag)
        {
            GameObject tool = Prefab(name, "Untagged");
            PlayerPickUpClothBox take = tool.AddComponent<PlayerPickUpClothBox>();
            take.playerController = player.GetComponent<Controller3DExample>();
            // The on-floor look is a child of the tool. The held copy is a separate object in the
            // player's swing.
            take.clothBoxOnTable = Obj(name + "OnFloor", tool.transform);
            Transform swing = player.GetComponent<AttackAnimationEventReciever>().attackCollider.transform;
            // The held tool is a child of the attack collider, so it follows the swing. It starts
            // inactive and carries the tag given, while the tool on the floor stays "Untagged".
            take.playerhand = Tagged(Inactive(Solid(name + "InHand", swing, swing.position, Vector3.one)), tag);
            return tool;
        }

        // Level 13: painting the donkey swaps it for a zebra and sends the buyer over; the clothes
        // box and the barn's changing room end the level.
        static void Farm(StickManSpawnManager spawn, GameObject player, Transform hand)
        {
            Transform f = Floor(spawn, Constants.donkeyLevel, "Farm");
            // The paint bucket stands in the way to the barn; the clothes box and the changing room
            // take up the barn's width.
            Walls(f, 22f, 12f, -1f, 1f);
            // The 2-wide paint bucket fills the opening from -1 to 1 at z 12.
            GameObject paint = Solid("PaintBucket", f, At(0f, 12f), new Vector3(2f, 2f, 1f));
            paint.GetComponent<BoxCollider>().center = Vector3.up;
            PantDonkey donkey = paint.AddComponent<PantDonkey>();
            donkey.donkey = Obj("Donkey", f, At(1.5f, 12f));
            // The zebra waits inactive where the donkey stands.
            donkey.zebra = Inactive(Obj("Zebra", f, At(1.5f, 12f)));
            Obj("CamReset", f);
            Obj("CamTarget", f, new Vector3(6f, 6f, 8f));
            Obj("CamGuardTarget", f, new Vector3(10f, 6f, 14f));
            DonkeyBuyer buyer = Obj("BuyerWalk", f).AddComponent<DonkeyBuyer>();
            buyer.t1 = Obj("BuyerStop", f, At(3f, 12f));
            buyer.t2 = Obj("BuyerLeave", f, At(12f, 24f));
            GameObject man = Tagged(Obj("DonkeyBuyer", f, At(8f, 16f)), "donkeyBuyer");
            // The buyer's agent stops 1 short of its target.
            man.AddComponent<NavMeshAgent>().stoppingDistance = 1f;
            man.AddComponent<Animator>();

            Controller3DExample controls = player.GetComponent<Controller3DExample>();
            PlayerPickUpClothBox box = Zone("ClothTable", f, 0f, 15f, 2f).AddComponent<PlayerPickUpClothBox>();
            // The clothes table and the changing room are 20 wide, the whole floor between the
            // side walls. So a player going on cannot miss them.
            box.GetComponent<BoxCollider>().size = new Vector3(20f, 2f, 2f);
            box.playerController = controls;
            box.clothBoxOnTable = Obj("ClothBox", f, new Vector3(0f, 1f, 15f));
            // The box in the hand starts inactive.
            box.playerhand = Inactive(Obj("ClothBoxInHand", hand));
            PlayerChangeCloth change = Zone("ChangingRoom", f, 0f, 19f, 2f).AddComponent<PlayerChangeCloth>();
            change.GetComponent<BoxCollider>().size = new Vector3(20f, 2f, 2f);
            // The camera switch is found by the "CameraPivot" tag.
            change.camSwitch = GameObject.FindGameObjectWithTag("CameraPivot").GetComponent<CameraSwitch>();
            change.playerCon = controls;
            change.hud = spawn.HUDscript;
            change.playerMaterial = spawn.playerMaterial;
            change.clothTexture = new Texture { name = "FarmerClothes" };
            change.HolyEffect = EngineHost.NewPrefab("ChangeEffect");
        }

        // Level 14: the lever of the gift machine, the store counter where the goods are swapped
        // for a gift, the flower and the girlfriend.
        static void Hostel(StickManSpawnManager spawn, GameObject player, Transform hand)
        {
            Transform f = Floor(spawn, Constants.flowerLevel, "Hostel");
            Animator anim = player.GetComponent<Animator>();
            GiftMachine machine = Zone("GiftMachine", f, 4f, 4f, 2f).AddComponent<GiftMachine>();
            machine.dest = Obj("LeverPlace", f, At(4f, 6f));
            machine.face = Obj("MachineFront", f, At(4f, 7f));
            machine.lever = Obj("Lever", f, new Vector3(4.5f, 1f, 6.5f));
            machine.converBelt = Obj("GiftBelt", f, At(6f, 6f)).AddComponent<ConverBeltGift>();
            machine.converBelt.belt = machine.converBelt.gameObject.AddComponent<MeshRenderer>();
            machine.converBelt.gifts = new GameObject[3];
            GameObject chute = Obj("GiftChute", f, new Vector3(6f, 1f, 10f));
            for (int i = 0; i < 3; i++)
            {
                // Three gifts wait inactive on the belt, at z 4, 5 and 6. Each moves towards the
                // one chute.
                GameObject gift = machine.converBelt.gifts[i] = Inactive(Obj("Gift" + (i + 1), f, new Vector3(6f, 1f, 4f + i)));
                gift.AddComponent<MoveGifts>().target = chute;
                gift.AddComponent<RotateGift>();
                // Each gift's trigger is tagged "Gift".
                Tagged(Trigger("GiftCollider", gift.transform, gift.transform.position, Vector3.one), "Gift").AddComponent<disableGiftCollider>();
            }

            // The store counter stands in the way to the flower, and the flower's fade is the way
            // into the hostel, where the girl and the way out are.
            Walls(f, 32f, 10f, -1f, 1f);
            // These three walls make a room from x -8 to 0 and z 20 to 32 at the end of the floor,
            // which holds the girlfriend.
            Wall(f, -8f, 20f, 0f, 20f);
            Wall(f, -8f, 20f, -8f, 32f);
            Wall(f, 0f, 20f, 0f, 32f);
            // The 2-wide counter fills the opening from -1 to 1 at z 10.
            GameObject counter = Solid("StoreCounter", f, At(0f, 10f), new Vector3(2f, 2f, 1f));
            counter.GetComponent<BoxCollider>().center = Vector3.up;
            // The wrapped gift waits inactive on the counter.
            counter.AddComponent<DropGifts>().gift = Inactive(Obj("WrappedGift", f, new Vector3(0f, 1f, 10f)));
            GameObject customer = Obj("Customer", f, At(12f, 4f));
            MoveCustomerOutFromStore leave = customer.AddComponent<MoveCustomerOutFromStore>();
            leave.agent = customer.AddComponent<NavMeshAgent>();
            leave.animator = customer.AddComponent<Animator>();
            leave.targetCollider = Zone("StoreDoor", f, 12f, 12f, 2f);
            // The store door's trigger starts disabled.
            leave.targetCollider.GetComponent<BoxCollider>().enabled = false;
            Obj("customerPos", f, At(12f, 12f));

            GameObject flower = Tagged(Zone("Flower", f, -4f, 14f, 1f), Constants.flowerTag);
            GameObject girl = Tagged(Zone("Girlfriend", f, -4f, 24f, 2f), "girlFriend");
            Animator girlAnim = girl.AddComponent<Animator>();
            girlAnim.AddEvent("proposeGirl", 1f, "HeartsOn");
            GirlFriendHeartsOn hearts = girl.AddComponent<GirlFriendHeartsOn>();
            // The girl's flower and hearts start inactive, at her hands and above her head.
            hearts.flower = Inactive(Obj("GirlsFlower", girl.transform, new Vector3(-4f, 1.2f, 24f)));
            hearts.hearts = Inactive(Obj("GirlsHearts", girl.transform, new Vector3(-4f, 2.5f, 24f)));
            GirlFriendFlower love = player.AddComponent<GirlFriendFlower>();
            love.flowerObj = flower;
            love.flowerParent = hand.gameObject;
            love.flowerPos = Obj("FlowerPos", hand, hand.position);
            love.camFade = Obj("ScreenFade", f).AddComponent<CameraFade>();
            // The player is moved to (-4, 21), inside the walled room and near the girl at z 24.
            love.playerRePos = Obj("HostelInside", f, At(-4f, 21f));
            love.playerCam = spawn.PlayerCamera;
            love.heartParticle = Inactive(Obj("Hearts", player.transform, new Vector3(0f, 2.5f, 0f)));
            // Three events on the player's clips: the flower pick at 0.5, and the reaction and the
            // hearts at 1 and 3 into "propose".
            anim.AddEvent("flowerPickUp", 0.5f, "PickFlower");
            anim.AddEvent("propose", 1f, "GirlFriendReaction");
            anim.AddEvent("propose", 3f, "HeartParticleOff");
        }

        // Level 15: the basket, the principal it blinds, a student's phone and a sink to break.
        static void School(StickManSpawnManager spawn, GameObject player, Transform hand)
        {
            Transform f = Floor(spawn, Constants.gerbageThrowLevel, "School");
            // The principal stands in the doorway until the basket blinds her and she walks off.
            Walls(f, 22f, 10f, -1f, 1f);
            Tagged(Zone("Basket", f, -4f, 4f, 1f), "basket");
            // The principal's zone fills the 2-wide opening at z 10, and her 1-wide body stands in
            // it.
            GameObject principal = Tagged(Zone("Principal", f, 0f, 10f, 2f), "principle");
            Solid("PrincipalBody", principal.transform, new Vector3(0f, 1f, 10f), new Vector3(1f, 2f, 1f));
            PrincipleBasketOnHead blind = principal.AddComponent<PrincipleBasketOnHead>();
            blind.agent = principal.AddComponent<NavMeshAgent>();
            // Her agent starts disabled.
            blind.agent.enabled = false;
            blind.anim = principal.AddComponent<Animator>();
            blind.helpSFX = Sound(principal, "Help");
            blind.parent = Obj("Head", principal.transform, new Vector3(0f, 1.8f, 10f));
            // "BasketPos" sits just above the head. The player's hand has a separate "basketPos",
            // with a lower-case b.
            Obj("BasketPos", blind.parent.transform, new Vector3(0f, 2f, 10f));
            BasketThrow basket = player.AddComponent<BasketThrow>();
            basket.playerHand = hand.gameObject;
            Obj("basketPos", hand, hand.position + Vector3.up * 0.2f);
            basket.principleTarget = Obj("PrincipalGoesTo", f, At(5f, 14f));
            basket.playerCam = spawn.PlayerCamera;
            basket.trashSFX = Sound(Obj("TrashSound", f), "Trash");
            Animator anim = player.GetComponent<Animator>();
            // Two events on "basketPickUp" at 0.3 and 0.5, and one on "putBasketOnHead" at 1.
            anim.AddEvent("basketPickUp", 0.3f, "ChangeBasketParent");
            anim.AddEvent("basketPickUp", 0.5f, "PlayerHandStillAnim");
            anim.AddEvent("putBasketOnHead", 1f, "SetBasketOnPrinciple");

            Tagged(Zone("StudentPhone", f, 4f, 6f, 1f), "mobile");
            // The stolen phone starts inactive in the hand.
            player.AddComponent<StealStudentMobile>().playerMobile = Inactive(Obj("Phone", hand));
            Zone("Sink", f, -4f, 6f, 2f).AddComponent<Disassamble_Sink>();
        }

        // Level 17: the campfire, the bonfire, the tent and the camp's buttons: fold the tent,
        // become a vampire, bribe the guard.
        static void Camp(StickManSpawnManager spawn)
        {
            Transform f = Floor(spawn, 17, "Camp");
            // The tent stands in the way out, past the campfire; folded, it shrinks to its pole.
            Walls(f, 22f, 8f, -5f, -3f);
            // The campfire's flames start inactive.
            Zone("Campfire", f, -4f, 5f, 2f).AddComponent<LitFire>().parent = Inactive(Obj("CampfireFlames", f, At(-4f, 5f)));
            EnableBonFire bonfire = Obj("BonfirePlace", f, At(4f, 10f)).AddComponent<EnableBonFire>();
            bonfire.fire = Inactive(Obj("Bonfire", f, At(4f, 10f)));
            // The bonfire is tied to level 17 and starts inactive.
            bonfire.targetLevel = 17;
            // The tent's box centre, moved 1 along x, makes its 2-wide box span from -5 to -3.
            // That is the opening in the wall.
            Tagged(Solid("Tent", f, At(-5f, 8f), new Vector3(2f, 2f, 1f)), "RemoveTent").GetComponent<BoxCollider>().center = new Vector3(1f, 1f, 0f);
            Transform canvas = Obj("CampButtons", spawn.HUDscript.hudItems.transform).transform;
            // The camp buttons hang under the HUD's items, tied to level 17.
            canvas.gameObject.AddComponent<EnableLevelEscape>().levelToEscape = 17;
            // The three buttons stand in a column at x 940, 100 apart, from y 360 to 560.
            Button fold = Button("FoldTent", canvas, new Vector3(940f, 360f, 0f), null);
            fold.onClick.AddListener(fold.gameObject.AddComponent<FoldTent>().FoldIt);
            Button vampire = Button("BecomeVampire", canvas, new Vector3(940f, 460f, 0f), null);
            ConvertToVampire toVampire = vampire.gameObject.AddComponent<ConvertToVampire>();
            vampire.onClick.AddListener(toVampire.InVampre);
            toVampire.playerMaterial = spawn.playerMaterial;
            toVampire.VampireTecture = new Texture { name = "Vampire" };
            toVampire.ConversionParticleEffect = Inactive(Obj("VampireSmoke", f));
            Button bribe = Button("Bribe", canvas, new Vector3(940f, 560f, 0f), null);
            shoutScript shout = bribe.gameObject.AddComponent<shoutScript>();
            bribe.onClick.AddListener(shout.OnShoutPressed);
            shout.Position = Obj("BribedGuardWaits", f, At(10f, 14f)).transform;
            shout.ShoutSprite = Obj("ShoutSprite", bribe.transform, bribe.transform.position);
            // The bribe text starts inactive.
            shout.BribeText = Inactive(Label("BribeText", canvas, new Vector3(640f, 600f, 0f), "Not enough cash to bribe the guard").gameObject);
        }

        // Level 18: the ground fire that gives the torch, and the girl in the cave.
        static void Cave(StickManSpawnManager spawn, GameObject player, Transform hand)
        {
            Transform f = Floor(spawn, Constants.TorchLevel, "Cave");
            // The way in is a tunnel through the ground fire; the girl is found across the cave.
            Walls(f, 22f, 9f, -1.1f, 1.1f);
            Across(f, 3f, -1.1f, 1.1f);
            Wall(f, -1.1f, 3f, -1.1f, 9f);
            // The side walls at x -1.1 and 1.1, from z 3 to 9, join the openings at both depths
            // into a tunnel 2.2 wide.
            Wall(f, 1.1f, 3f, 1.1f, 9f);
            Tagged(Zone("GroundFire", f, 0f, 6f, 2f), "groundFire");
            // The fire place zone is 2.2 wide, the full width of the tunnel. The ground fire zone
            // inside it is 2 wide.
            Tagged(Zone("FirePlace", f, 0f, 6f, 2.2f), "stopPlayer");
            Controller3DExample controls = player.GetComponent<Controller3DExample>();
            LightGroundFire light = player.AddComponent<LightGroundFire>();
            // The cave fire starts inactive, just past the ground fire.
            light.fire = Inactive(Obj("CaveFire", f, At(0f, 7f)));
            light.playerController = controls;
            light.playerAnimator = player.GetComponent<Animator>();
            // The buttons are looked up by name when this runs. Any name not found leaves a null
            // in the list.
            player.AddComponent<DisbaleButtonList>().Buttons = new[] { "Attack", "Jump", "Sneak" }.Select(GameObject.Find).ToArray();
            // The "lightGroundFire" clip calls PlayerCanMove at 3.
            player.GetComponent<Animator>().AddEvent("lightGroundFire", 3f, "PlayerCanMove");

            Obj("Wrist", hand).AddComponent<Chest>();
            Obj("PrincessSpawn", f).AddComponent<princessSpawnManager>();
            GameObject girl = Inactive(Obj("CaveGirl", f, At(0f, 14f)));
            girl.AddComponent<BoxCollider>().center = Vector3.up;
            girl.AddComponent<NavMeshAgent>().enabled = false;
            Animator girlAnim = girl.AddComponent<Animator>();
            // The girl's animator starts in "LiftMe", whose events fire at 0.5 and 1.
            girlAnim.currentState = "LiftMe";
            girlAnim.AddEvent("LiftMe", 0.5f, "PickMeUP");
            girlAnim.AddEvent("LiftMe", 1f, "MakeMeChild");
            // Two vectors are given as PosRotSiz: an offset and a turn of 90 degrees about y.
            girl.AddComponent<Communicator>().PosRotSiz = new[] { new Vector3(0f, 0f, 0.3f), new Vector3(0f, 90f, 0f) };
            UpdateFloorsStatus found = Zone("GirlFound", f, 0f, 14f, 2f).AddComponent<UpdateFloorsStatus>();
            found.GetComponent<BoxCollider>().size = new Vector3(20f, 2f, 2f);
            found.floors = new List<GameObject> { girl };
            // The 20-wide zone spans the cave. Its only floor is the girl, who starts inactive;
            // status and allFloor are both true.
            found.status = found.allFloor = true;
        }
    }
}
