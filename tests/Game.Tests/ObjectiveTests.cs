/*
 * Plays single levels from start to finish as a user would, through the engine host. PlayLevel
 * saves the level number, starts the game, opens the level from the menu and dismisses its
 * objective, so each test calls it first. The tests then steer the player by holding arrow keys
 * for set times and press on-screen buttons by name. Between moves they check scene objects,
 * components and the screen description. Each route is a chain of timed key presses from the
 * level's start, so changing one duration or the player's speed moves every later step. The Play
 * base gives each test fresh saved progress and resets the game's static fields.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Doors, keys, passwords and vaults, and heist and carry objectives, on the levels of
// start/Objectives.cs.
public class ObjectiveTests : Play
{
    // As a user: the saved level reaches n, Play, its level button, the objective's Continue.
    void PlayLevel(int n)
    {
        // Written before StartGame, so the saved level is already in place when the Menu scene
        // loads.
        PreferenceManager.setLevelNumber(n);
        StartGame();
        Open("Play");
        Click("Level" + n);
        // Two seconds let the gameplay scene load and show its objective before Continue is
        // pressed.
        EngineHost.RunSeconds(2f);
        Click("Continue");
    }

    /// <summary>
    /// GameObject.Find only returns active objects, so an Assert.Null on it passes for an object
    /// that was destroyed or deactivated.
    /// </summary>
    static GameObject Find(string name) { return GameObject.Find(name); }

    /// <summary>
    /// The key is held for the given time, so each duration sets how far the player moves on that
    /// leg of the route.
    /// </summary>
    static void Walk(KeyCode key, float seconds) { EngineHost.PressKey(key, seconds); }

    /// <summary>
    /// Waits three seconds for the end-of-level screen, then returns the description that the win
    /// checks read.
    /// </summary>
    static string Won() { EngineHost.RunSeconds(3f); return Screen(); }

    static void Type(string digits)
    {
        // Each digit is pressed as the keypad button named by that digit.
        foreach (char d in digits) Click(d.ToString());
    }

    [Fact]
    public void Level6TheKeyAndTheCardOpenTheWayAndTheRightCodeSwitchesTheLasersOffAndWins()
    {
        PlayLevel(6);
        Click("PandaButton");
        Transform cardDoor = Find("CardDoor").transform;
        // Past the key to its door: no key, no way through.
        Walk(KeyCode.RightArrow, 0.45f);
        Walk(KeyCode.UpArrow, 2.2f);
        Assert.True(Player.Find("DoorSound").GetComponent<AudioSource>().isPlaying);
        // With no key picked up, UnlockDoor leaves the count at 0 and the door in place.
        Click("UnlockDoor");
        Assert.Contains("KeyCount: 0", Screen());
        Assert.NotNull(Find("LockedDoor"));
        Walk(KeyCode.LeftArrow, 0.45f);
        Walk(KeyCode.DownArrow, 0.8f);
        Assert.Contains("KeyCount: 1", Screen());
        Walk(KeyCode.UpArrow, 0.8f);
        Click("UnlockDoor");
        Assert.Null(Find("LockedDoor"));
        Assert.Contains("DoorUnlocked: Door unlocked!", Screen());
        Assert.True(Find("Friend").GetComponent<Civilian>().ismovingPartnerLevel);

        // The card door stays shut until the card is taken.
        Walk(KeyCode.UpArrow, 2f);
        // A local z of 0 means the card door has not slid.
        Assert.Equal(0f, cardDoor.localPosition.z);
        Walk(KeyCode.DownArrow, 2f);
        Walk(KeyCode.LeftArrow, 0.75f);
        Assert.True(Constants.CardEquiped);
        Walk(KeyCode.RightArrow, 0.75f);
        Walk(KeyCode.UpArrow, 2.1f);
        EngineHost.RunSeconds(1.2f);
        // After the 1.2-second wait the door has slid to z = -1, checked to three decimal places.
        Assert.Equal(-1f, cardDoor.localPosition.z, 3);

        // The file beside the card door cuts the cell bars, then the window bars, and is put away.
        Walk(KeyCode.UpArrow, 0.4f);
        Walk(KeyCode.LeftArrow, 3f);
        // The file in hand is found under the attack collider, so it shows whether the player is
        // still holding the tool.
        GameObject file = Player.GetComponent<AttackAnimationEventReciever>().attackCollider.transform.Find("FileInHand").gameObject;
        Assert.True(file.activeSelf);
        AudioSource cut = Find("FileCutSound").GetComponent<AudioSource>();
        Swing();
        Assert.True(cut.isPlaying);
        // A cut removes the bars' hinge joint at once, and two seconds later their rigidbody is
        // unconstrained, so they fall.
        Assert.Null(Find("CellBars").GetComponent<HingeJoint>());
        EngineHost.RunSeconds(2f);
        Assert.Equal(RigidbodyConstraints.None, Find("CellBars").GetComponent<Rigidbody>().constraints);
        // The cut bars count once, however often the file hits them.
        Swing();
        Assert.Equal(2, Constants.FileCutRemains);
        Walk(KeyCode.UpArrow, 0.2f);
        Walk(KeyCode.RightArrow, 5f);
        Swing();
        Assert.True(cut.isPlaying);
        Assert.Null(Find("WindowBars").GetComponent<HingeJoint>());
        // Cutting the window bars leaves exactly three fire clones in the scene.
        Assert.Equal(3, Object.FindObjectsOfType<Transform>().Count(t => t.name == "Fire_01(Clone)"));
        EngineHost.RunSeconds(2f);
        // The file is deactivated two seconds after the second cut.
        Assert.False(file.activeSelf);
        Walk(KeyCode.LeftArrow, 2.2f);

        // The computer room: the keypad takes four digits and Exit puts it away.
        Walk(KeyCode.UpArrow, 1f);
        Click("Delete");
        // Five digits are typed but the entry holds only the first four: "12345" shows as 1234.
        Type("12345");
        Assert.Contains("Entry: 1234", Screen());
        Click("Exit");
        EngineHost.RunSeconds(0.5f);
        // Exit restores normal time, clears the entry text and removes the Enter button.
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("", Find("Entry").GetComponent<TextMesh>().text);
        Assert.DoesNotContain("Enter [button]", Screen());
        // Stepping away and back again brings the keypad up again.
        Walk(KeyCode.DownArrow, 0.3f);
        Walk(KeyCode.UpArrow, 0.5f);
        EngineHost.RunSeconds(1f);
        Type("1234");
        Click("Enter");
        Assert.Contains("Wrong: WRONG CODE", Screen());
        Assert.NotNull(GameObject.FindGameObjectWithTag("LaserFence"));
        EngineHost.RunSeconds(1f);
        // One second after the wrong code, time scale reads 0.
        Assert.Equal(0f, Time.timeScale);
        // Four Deletes clear the four digits left from the wrong attempt before the right code is
        // typed.
        for (int i = 0; i < 4; i++) Click("Delete");
        Type("1947");
        Click("Enter");
        Assert.Contains("Correct: ACCESS GRANTED", Screen());
        Assert.Null(GameObject.FindGameObjectWithTag("LaserFence"));
        Assert.Contains("WinTitle: LEVEL COMPLETE", Won());
    }

    [Fact]
    public void Level10TheBagOffTheBeltClearsTheWayOutAndSetsTheGuardsAndPassengersGoing()
    {
        PlayLevel(10);
        // Fetched before any move, so the later checks read this same guard.
        AIController guard = Object.FindObjectOfType<AIController>();
        // A foot off an escalator step at once is let go once away from it, and the step freed.
        Player.position = Find("Step1").transform.position;
        EngineHost.RunSeconds(0.2f);
        // Leaving the step at once, then waiting 1.5 seconds, must unparent the player and free
        // the step.
        Player.position = Vector3.zero;
        EngineHost.RunSeconds(1.5f);
        Assert.Null(Player.parent.parent);
        Assert.False(Find("Escalator").GetComponent<Escalator>().isStepOccupied);
        // Through the metal detector to the belt, where the suitcase stands in the way.
        Walk(KeyCode.UpArrow, 3.9f);
        Transform bag = Player.GetComponent<GetBagFromConveyerBelt>().bag.transform;
        Assert.Equal("RightHand", bag.parent.name);
        Assert.True(Player.GetComponent<Animator>().GetBool("moveWithBag"));
        Assert.True(guard.isAlert && guard.isNeedToChase);
        // A run threshold of 100 is what the checks after the bag grab and the cash pickup look
        // for.
        Assert.Equal(100f, guard.runThreshold);
        Assert.True(Find("Passenger1").GetComponent<Animator>().GetBool("luggageIsGone"));
        Walk(KeyCode.UpArrow, 3f);
        Assert.Contains("WinTitle: LEVEL COMPLETE", Won());
    }

    [Fact]
    public void Level11TheToolsBreakTheLockerAndDoorsTheBombOpensTheVaultAndTheDiamondIsTakenOut()
    {
        PlayLevel(Constants.bankLevel);
        Walk(KeyCode.LeftArrow, 0.5f);
        Walk(KeyCode.UpArrow, 0.75f);
        // Walking over the hammer takes it off the floor.
        Assert.Null(Find("HammerOnFloor"));
        // The locker takes five blows; spent, it breaks at the next bump of any kind, and only once.
        Walk(KeyCode.LeftArrow, 0.5f);
        Walk(KeyCode.UpArrow, 1.2f);
        // Seven swings: five spend the locker and the rest are further bumps; Single checks that
        // the gems spawn only once.
        for (int i = 0; i < 7; i++) Swing();
        Assert.Single(Object.FindObjectsOfType<Transform>(), t => t.name == "Gems(Clone)");

        Walk(KeyCode.LeftArrow, 0.75f);
        Walk(KeyCode.DownArrow, 1f);
        for (int i = 0; i < 3; i++) Swing();
        Assert.True(Find(Constants.HammerDoor).GetComponent<Animator>().GetBool("OpenDoor"));
        Assert.True(Find("Splinters").GetComponent<ParticleSystem>().isPlaying);
        GameObject glass = Find(Constants.GlassDoor);
        Walk(KeyCode.UpArrow, 0.5f);
        Walk(KeyCode.RightArrow, 3.5f);
        Walk(KeyCode.DownArrow, 1f);
        string seen = "";
        for (int i = 0; i < 3; i++)
        {
            Swing();
            // Each swing adds three characters: "1" or "-" for Crack1, "2" or "-" for Crack2, then
            // a space while the glass is active or "x" once it is gone.
            seen += (Find("Crack1") ? "1" : "-") + (Find("Crack2") ? "2" : "-") + (glass.activeSelf ? " " : "x");
        }
        // Traced: swing 1 shows only Crack1 ("1- "), swing 2 both cracks ("12 "), swing 3 neither
        // crack and the glass gone ("--x").
        Assert.Equal("1- 12 --x", seen);

        // The cash alerts the nearest civilian.
        Walk(KeyCode.LeftArrow, 0.75f);
        Walk(KeyCode.UpArrow, 0.4f);
        Assert.Null(Find("CashBundle"));
        Assert.True(GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_CIVILIAN).GetComponent<Animator>().GetBool("luggageIsGone"));
        Assert.Equal(100f, Object.FindObjectOfType<AIController>().runThreshold);

        Walk(KeyCode.LeftArrow, 1f);
        Walk(KeyCode.UpArrow, 1f);
        Transform bomb = Find("Bomb").transform, door = Find("VaultDoor").transform;
        // After six seconds the bomb has been placed (unparented) but the vault door has not
        // turned, and the joystick is jammed.
        EngineHost.RunSeconds(6f);
        Assert.Null(bomb.parent);
        Assert.Equal(0f, door.localEulerAngles.z);
        Assert.True(Player.GetComponent<Controller3DExample>().JamJoystick);
        // Eight seconds later the door has swung to between 90 and 100 degrees, control is back
        // and the timer reads 1:5x.
        EngineHost.RunSeconds(8f);
        Assert.InRange(door.localEulerAngles.z, 90f, 100f);
        Assert.False(Player.GetComponent<Controller3DExample>().JamJoystick);
        Assert.Contains("TimerText: 1:5", Screen());
        Assert.True(Find("AlarmLight").GetComponent<AudioSource>().isPlaying);

        // Through the vault door (the camera has turned): the diamond sounds the siren.
        Walk(KeyCode.RightArrow, 1f);
        Assert.Null(Find("Diamond(Clone)"));
        Assert.True(Find("Siren").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(Color.red, Find("AlarmLight").GetComponent<Light>().color);
        // The alarm light goes on pulsing after the diamond is gone.
        float intensity = Find("AlarmLight").GetComponent<Light>().intensity;
        EngineHost.RunSeconds(0.3f);
        Assert.NotEqual(intensity, Find("AlarmLight").GetComponent<Light>().intensity);
        Walk(KeyCode.RightArrow, 2f);
        Assert.Contains("WinTitle: LEVEL COMPLETE", Won());
    }

    /// <summary>
    /// Presses Attack, then waits 0.6 seconds so the blow lands before the next check or swing.
    /// </summary>
    static void Swing()
    {
        Click("Attack");
        EngineHost.RunSeconds(0.6f);
    }

    [Fact]
    public void Level13PaintingTheDonkeyFoolsTheBuyerAndChangingClothesEndsTheLevel()
    {
        PlayLevel(Constants.donkeyLevel);
        Controller3DExample controls = Player.GetComponent<Controller3DExample>();
        Animator buyer = Find("DonkeyBuyer").GetComponent<Animator>();
        Walk(KeyCode.UpArrow, 2.8f);
        // Reaching the donkey jams the joystick while the buyer scene plays.
        Assert.True(controls.JamJoystick);
        EngineHost.RunSeconds(1f);
        Assert.True(buyer.GetBool("is_walking"));
        EngineHost.RunSeconds(1f);
        // One second into the buyer's walk, the donkey has been swapped for the zebra.
        Assert.Null(Find("Donkey"));
        Assert.NotNull(Find("Zebra"));
        EngineHost.RunSeconds(5f);
        Assert.False(controls.JamJoystick);
        // He stops by the zebra and waves.
        Assert.True(buyer.GetBool("waving"));

        // Back in control after the buyer and the guards are shown (the camera has turned round);
        // the buyer has walked off and stands.
        EngineHost.RunSeconds(17f);
        // After the 17-second wait the buyer has stopped walking.
        Assert.False(buyer.GetBool("is_walking"));
        Walk(KeyCode.DownArrow, 3f);
        Assert.Null(Find("ClothBox"));
        Assert.NotNull(Find("ClothBoxInHand"));
        Assert.Contains("WinTitle: LEVEL COMPLETE", Won());
        // Winning puts the farmer clothes texture on the player's material.
        Assert.Equal("FarmerClothes", Object.FindObjectOfType<StickManSpawnManager>().playerMaterial.mainTexture.name);
    }

    [Fact]
    public void Level14TheGoodsAreSwappedForAGiftAndTheFlowerWinsTheGirl()
    {
        PlayLevel(Constants.flowerLevel);
        // The gift machine's lever starts the belt; goods off it go in hand.
        Walk(KeyCode.RightArrow, 1f);
        Walk(KeyCode.UpArrow, 1f);
        EngineHost.RunSeconds(3f);
        Walk(KeyCode.RightArrow, 0.5f);
        // Half a second past the lever, the goods are off the belt.
        Assert.NotNull(Find("StolenGoods"));
        Walk(KeyCode.LeftArrow, 1.5f);
        Walk(KeyCode.UpArrow, 1.5f);
        EngineHost.RunSeconds(1.5f);
        // At the gift machine the goods are replaced by the wrapped gift.
        Assert.Null(Find("StolenGoods"));
        Assert.NotNull(Find("WrappedGift"));

        Walk(KeyCode.UpArrow, 1f);
        Walk(KeyCode.LeftArrow, 1f);
        EngineHost.RunSeconds(5f);
        Assert.Equal("RightHand", Find("Flower").transform.parent.name);
        // Holding the flower, the player stands at z = 21, checked to three decimal places.
        Assert.Equal(21f, Player.transform.position.z, 3);
        Walk(KeyCode.UpArrow, 0.6f);
        EngineHost.RunSeconds(3f);
        Assert.NotNull(Find("GirlsHearts"));
        Assert.Null(Find("Flower"));
        // After the flower is given, the guard's run threshold is 30.
        Assert.Equal(30f, Object.FindObjectOfType<AIController>().runThreshold);
        Walk(KeyCode.UpArrow, 2f);
        Assert.Contains("WinTitle: LEVEL COMPLETE", Won());
    }

    [Fact]
    public void Level15TheBasketBlindsThePrincipalInTheDoorway()
    {
        PlayLevel(Constants.gerbageThrowLevel);
        // Without the basket she stands in the way.
        Walk(KeyCode.UpArrow, 3f);
        // With the doorway blocked, three seconds forward stop the player near z = 9.
        Assert.InRange(Player.transform.position.z, 8.9f, 9.1f);
        Walk(KeyCode.DownArrow, 1.25f);
        Walk(KeyCode.LeftArrow, 1f);
        EngineHost.RunSeconds(1.5f);
        Assert.Equal("RightHand", Find("Basket").transform.parent.name);
        Walk(KeyCode.RightArrow, 1f);
        Walk(KeyCode.UpArrow, 2f);
        EngineHost.RunSeconds(1.5f);
        Assert.Equal("Head", Find("Basket").transform.parent.name);
        // With the basket on her head, the principal is sent to (5, 0, 14), clear of the doorway.
        Assert.Equal(new Vector3(5f, 0f, 14f), Find("Principal").GetComponent<NavMeshAgent>().destination);
        // Through the doorway she has left (the camera has turned round behind her).
        EngineHost.RunSeconds(8f);
        Walk(KeyCode.DownArrow, 3.5f);
        Assert.Contains("WinTitle: LEVEL COMPLETE", Won());
    }

    [Fact]
    public void Level17TheCampfireDrawsTheGuardsAndTheFoldedTentLetsThePlayerOut()
    {
        PlayLevel(17);
        Assert.True(Find("Bonfire").activeSelf);
        Walk(KeyCode.LeftArrow, 1f);
        Walk(KeyCode.UpArrow, 1.2f);
        // The flames only appear two seconds after the fire is reached.
        Assert.Null(Find("CampfireFlames"));
        EngineHost.RunSeconds(2f);
        Assert.NotNull(Find("CampfireFlames"));
        Assert.True(Object.FindObjectOfType<AIController>().isAlert);
        // The tent stands in the way until it is folded.
        Walk(KeyCode.UpArrow, 1f);
        // Blocked by the tent, the player stays within z 0 to 8.
        Assert.InRange(Player.transform.position.z, 0f, 8f);
        Click("FoldTent");
        EngineHost.RunSeconds(4f);
        Walk(KeyCode.UpArrow, 3f);
        Walk(KeyCode.RightArrow, 1f);
        Walk(KeyCode.UpArrow, 2f);
        Assert.Contains("WinTitle: LEVEL COMPLETE", Won());
    }

    [Fact]
    public void Level18TheGroundFireGivesTheTorchAndTheGirlInTheCaveIsCarriedOut()
    {
        PlayLevel(Constants.TorchLevel);
        EngineHost.RunSeconds(1f);
        Walk(KeyCode.UpArrow, 2f);
        // While the torch is taken, movement and the Attack button are both off, and 3.5 seconds
        // later both come back.
        Assert.False(Player.GetComponent<Controller3DExample>().enabled);
        Assert.Null(Find("Attack"));
        EngineHost.RunSeconds(3.5f);
        Assert.NotNull(Find("CaveFire"));
        Assert.True(Player.GetComponent<Controller3DExample>().Torch.activeSelf);
        Assert.True(Player.GetComponent<Controller3DExample>().enabled);
        Assert.NotNull(Find("Attack"));
        Walk(KeyCode.UpArrow, 3f);
        // The cave girl is carried by the player's wrist until the level is won.
        Assert.Equal("Wrist", Find("CaveGirl").transform.parent.name);
        Walk(KeyCode.UpArrow, 3f);
        Assert.Contains("WinTitle: LEVEL COMPLETE", Won());
    }
}
