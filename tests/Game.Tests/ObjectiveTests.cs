using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 17 (doors, keys, passwords, vaults) and 18 (heist and carry objectives), on the levels of
// start/Objectives.cs.
public class ObjectiveTests : Play
{
    // As a user: the saved level reaches n, Play, its level button, the objective's Continue.
    void PlayLevel(int n)
    {
        PreferenceManager.setLevelNumber(n);
        StartGame();
        Open("Play");
        Click("Level" + n);
        EngineHost.RunSeconds(2f);
        Click("Continue");
    }

    // The level loaded straight, as a test of its rules needs it.

    static GameObject Find(string name) { return GameObject.Find(name); }

    static void Walk(KeyCode key, float seconds) { EngineHost.PressKey(key, seconds); }

    static void StandAt(float x, float z)
    {
        Player.transform.position = new Vector3(x, 0f, z);
        EngineHost.RunSeconds(0.1f);
    }

    static void Type(string digits)
    {
        foreach (char d in digits) Click(d.ToString());
    }

    [Fact]
    public void AKeyOpensItsDoorTheRightCodeSwitchesTheLasersOffAndTheBombOpensTheVault()
    {
        PlayLevel(6);
        Click("PandaButton");
        Walk(KeyCode.UpArrow, 1.2f);
        Assert.Contains("KeyCount: 1", Screen());
        Click("UnlockDoor");
        Assert.NotNull(Find("LockedDoor"));
        Walk(KeyCode.UpArrow, 0.6f);
        Click("UnlockDoor");
        Assert.Null(Find("LockedDoor"));
        Assert.Contains("DoorUnlocked: Door unlocked!", Screen());
        Assert.True(Find("Friend").GetComponent<Civilian>().ismovingPartnerLevel);

        Walk(KeyCode.UpArrow, 1.8f);
        EngineHost.RunSeconds(1f);
        Type("1234");
        Click("Enter");
        Assert.Contains("Wrong: WRONG CODE", Screen());
        Assert.NotNull(GameObject.FindGameObjectWithTag("LaserFence"));
        EngineHost.RunSeconds(1f);
        Assert.Equal(0f, Time.timeScale);
        for (int i = 0; i < 4; i++) Click("Delete");
        Type("1947");
        Click("Enter");
        Assert.Contains("Correct: ACCESS GRANTED", Screen());
        Assert.Null(GameObject.FindGameObjectWithTag("LaserFence"));
        EngineHost.RunSeconds(3f);
        Assert.Contains("WinTitle: LEVEL COMPLETE", Screen());

        PlayLevel(11);
        Walk(KeyCode.UpArrow, 2.4f);
        Transform bomb = Find("Bomb").transform, door = Find("VaultDoor").transform;
        EngineHost.RunSeconds(6f);
        Assert.Null(bomb.parent);
        Assert.Equal(0f, door.localEulerAngles.z);
        Assert.True(Player.GetComponent<Controller3DExample>().JamJoystick);
        EngineHost.RunSeconds(8f);
        Assert.InRange(door.localEulerAngles.z, 90f, 100f);
        Assert.False(Player.GetComponent<Controller3DExample>().JamJoystick);
        Assert.Contains("TimerText: 1:5", Screen());
        Assert.True(Find("AlarmLight").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void ABagTakenOffTheBeltGoesInHandAndSetsTheGuardsAndPassengersGoing()
    {
        PlayLevel(10);
        AIController guard = Object.FindObjectOfType<AIController>();
        // Around the scanner and the metal detector, up to the belt.
        Walk(KeyCode.RightArrow, 0.75f);
        Walk(KeyCode.UpArrow, 3.9f);
        Assert.False(guard.isAlert);
        Walk(KeyCode.LeftArrow, 0.75f);
        Transform bag = Player.GetComponent<GetBagFromConveyerBelt>().bag.transform;
        Assert.Equal("RightHand", bag.parent.name);
        Assert.True(Player.GetComponent<Animator>().GetBool("moveWithBag"));
        Assert.True(guard.isAlert && guard.isNeedToChase);
        Assert.Equal(100f, guard.runThreshold);
        Assert.True(Find("Passenger1").GetComponent<Animator>().GetBool("luggageIsGone"));
    }

    [Fact]
    public void TheCardDoorWantsTheCardAndTheKeypadTakesFourDigits()
    {
        StartLevel(6);
        Transform cardDoor = Find("CardDoor").transform;
        StandAt(-3f, 7.5f);
        Assert.Equal(8f, cardDoor.localPosition.z);
        StandAt(-3f, 4f);
        Assert.True(Constants.CardEquiped);
        StandAt(-3f, 7.5f);
        EngineHost.RunSeconds(1.2f);
        Assert.Equal(7f, cardDoor.localPosition.z, 3);

        StandAt(0f, 16f);
        EngineHost.RunSeconds(0.5f);
        Click("Delete");
        Type("12345");
        Assert.Contains("Entry: 1234", Screen());
        Click("Exit");
        EngineHost.RunSeconds(0.5f);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("", Find("Entry").GetComponent<TextMesh>().text);
        Assert.DoesNotContain("Enter [button]", Screen());
    }

    [Fact]
    public void TheLockerBreaksOnceAndTheDoorsGiveWayAfterTheirHits()
    {
        StartLevel(11);
        GameObject hammer = new GameObject("HammerInHand");
        hammer.tag = Constants.TANK3D_TAG_HAMMER;
        hammer.AddComponent<BoxCollider>();
        hammer.AddComponent<Rigidbody>();
        for (int i = 0; i < 5; i++) Knock(hammer, new Vector3(-4f, 1f, 8f));
        // Spent, it breaks at the next bump of any kind, and only once.
        for (int i = 0; i < 2; i++)
        {
            StandAt(-4f, 7.2f);
            StandAt(-4f, 5f);
            Assert.Single(Object.FindObjectsOfType<Transform>(), t => t.name == "Gems(Clone)");
        }

        hammer.tag = Constants.TANK3D_TAG_HAMMER_Prop;
        hammer.GetComponent<BoxCollider>().isTrigger = true;
        GameObject glass = Find(Constants.GlassDoor);
        string seen = "";
        for (int i = 0; i < 3; i++)
        {
            Knock(hammer, new Vector3(-4f, 1f, 12f));
            Knock(hammer, new Vector3(4f, 1f, 12f));
            seen += (Find("Crack1") ? "1" : "-") + (Find("Crack2") ? "2" : "-") + (glass.activeSelf ? " " : "x");
        }
        Assert.Equal("1- 12 --x", seen);
        Assert.True(Find(Constants.HammerDoor).GetComponent<Animator>().GetBool("OpenDoor"));
        Assert.True(Find("Splinters").GetComponent<ParticleSystem>().isPlaying);
    }

    static void Knock(GameObject hammer, Vector3 at)
    {
        hammer.transform.position = at;
        EngineHost.RunSeconds(0.1f);
        hammer.transform.position = Vector3.zero;
        EngineHost.RunSeconds(0.1f);
    }

    [Fact]
    public void TheCashAlertsTheNearestCivilianAndTheDiamondSoundsTheSiren()
    {
        StartLevel(11);
        StandAt(4f, 6f);
        Assert.Null(Find("CashBundle"));
        Assert.True(GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_CIVILIAN).GetComponent<Animator>().GetBool("luggageIsGone"));
        Assert.Equal(100f, Object.FindObjectOfType<AIController>().runThreshold);

        StandAt(0f, 13f);
        Assert.Null(Find("Diamond(Clone)"));
        Assert.True(Find("Siren").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(Color.red, Find("AlarmLight").GetComponent<Light>().color);
        // The alarm light goes on pulsing after the diamond is gone.
        float intensity = Find("AlarmLight").GetComponent<Light>().intensity;
        EngineHost.RunSeconds(0.3f);
        Assert.NotEqual(intensity, Find("AlarmLight").GetComponent<Light>().intensity);
    }

    [Fact]
    public void FireLightsOnItsLevelAndTheTorchComesWithTheGroundFire()
    {
        StartLevel(17);
        Assert.True(Find("Bonfire").activeSelf);
        StandAt(0f, 5f);
        Assert.Null(Find("CampfireFlames"));
        EngineHost.RunSeconds(2f);
        Assert.NotNull(Find("CampfireFlames"));
        Assert.True(Object.FindObjectOfType<AIController>().isAlert);

        StartLevel(18);
        EngineHost.RunSeconds(1f);
        StandAt(0f, 6f);
        Assert.False(Player.GetComponent<Controller3DExample>().enabled);
        Assert.Null(Find("Attack"));
        EngineHost.RunSeconds(3f);
        Assert.NotNull(Find("CaveFire"));
        Assert.True(Player.GetComponent<Controller3DExample>().Torch.activeSelf);
        Assert.True(Player.GetComponent<Controller3DExample>().enabled);
        Assert.NotNull(Find("Attack"));
    }

    [Fact]
    public void TheBasketBlindsThePrincipalAndTheFlowerWinsTheGirl()
    {
        StartLevel(15);
        StandAt(0f, 4f);
        EngineHost.RunSeconds(1.2f);
        Assert.Equal("RightHand", Find("Basket").transform.parent.name);
        StandAt(0f, 9f);
        EngineHost.RunSeconds(1.5f);
        Assert.Equal("Head", Find("Basket").transform.parent.name);
        Assert.Equal(new Vector3(8f, 0f, 9f), Find("Principal").GetComponent<NavMeshAgent>().destination);

        StartLevel(14);
        StandAt(-4f, 6f);
        EngineHost.RunSeconds(5f);
        Assert.Equal("RightHand", Find("Flower").transform.parent.name);
        Assert.Equal(21f, Player.transform.position.z, 3);
        StandAt(-4f, 23.5f);
        EngineHost.RunSeconds(3f);
        Assert.NotNull(Find("GirlsHearts"));
        Assert.Null(Find("Flower"));
        Assert.Equal(30f, Object.FindObjectOfType<AIController>().runThreshold);
    }

    [Fact]
    public void PaintingTheDonkeyFoolsTheBuyerAndChangingClothesEndsTheLevel()
    {
        StartLevel(13);
        Controller3DExample controls = Player.GetComponent<Controller3DExample>();
        EngineHost.RunSeconds(2f);
        StandAt(0f, 11.2f);
        Assert.True(controls.JamJoystick);
        EngineHost.RunSeconds(2f);
        Assert.Null(Find("Donkey"));
        Assert.NotNull(Find("Zebra"));
        Assert.True(Find("DonkeyBuyer").GetComponent<Animator>().GetBool("is_walking"));
        EngineHost.RunSeconds(5f);
        Assert.False(controls.JamJoystick);

        StandAt(-4f, 6f);
        Assert.Null(Find("ClothBox"));
        Assert.NotNull(Find("ClothBoxInHand"));
        StandAt(-4f, 16f);
        EngineHost.RunSeconds(3f);
        Assert.Equal("FarmerClothes", Object.FindObjectOfType<StickManSpawnManager>().playerMaterial.mainTexture.name);
        Assert.Contains("WinTitle: LEVEL COMPLETE", Screen());
    }
}
