/*
 * Levels are entered either through Enter, which follows the menu path a user takes, or directly
 * through StartLevel. Tests then hold arrow keys for timed spans and read positions, health, the
 * static hint count and the last clip each AudioSource played. PlayerLevelEndEscape.HINT_COUNT is
 * static and read as a running count on the car level: 1 after the first hint, 3 once the car is
 * taken. Some tests first add objects of their own through Scenes, then read how the game reacts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Vehicles and escape endings, hazards and traps, audio and effects,
// through the start's levels 9, 12, 16 and 20.
public class EscapeHazardTests : Play
{
    // Chooses the level on the episode screen, as a user does, after the given menu clicks.
    void Enter(int level, params string[] menuClicks)
    {
        // Level 20 is stored as reached before the menu loads; every level entered this way is 20
        // or below.
        PreferenceManager.setLevelNumber(20);
        StartGame();
        foreach (string name in menuClicks) Click(name);
        Open("Play");
        Click("Level" + level);
        EngineHost.RunSeconds(1f);
        Click("Continue");
    }

    static GameObject Find(string name) { return GameObject.Find(name); }
    static HealthController PlayerHealth() { return GameObject.FindWithTag(Constants.TANK3D_TAG_PLAYER).GetComponent<HealthController>(); }
    static AudioSource[] Steps() { return Find("Footsteps").GetComponents<AudioSource>(); }
    static void Put(Vector3 position) { PlayerHealth().transform.position = position; }

    [Fact]
    public void TheCarComesTheDriverWalksOffAndTheStolenCarWinsTheLevel()
    {
        Enter(Constants.CarComingLevel);
        EngineHost.PressKey(KeyCode.UpArrow, 1.6f);
        // The first 1.6 s of walking shows one hint but no car; the next 1.6 s brings the guard
        // car.
        Assert.Equal(1, PlayerLevelEndEscape.HINT_COUNT);
        Assert.Null(Find("GuardCar"));
        EngineHost.PressKey(KeyCode.UpArrow, 1.6f);
        Assert.NotNull(Find("GuardCar"));
        EngineHost.RunSeconds(1.2f);
        // While the car arrives the attack control is hidden. Nine seconds later the car is parked
        // at (4, 0, 22), the driver is no longer its child, and the control is back.
        Assert.DoesNotContain("Attack", Screen());
        EngineHost.RunSeconds(9f);
        Assert.Equal(new Vector3(4f, 0f, 22f), Find("GuardCar").transform.position);
        Assert.Null(Find("GuardCar/Driver"));
        Assert.Contains("Attack [button]", Screen());

        EngineHost.PressKey(KeyCode.RightArrow, 1f);
        EngineHost.PressKey(KeyCode.UpArrow, 2.1f);
        // Taking the car raises the count to 3. Four seconds later the dummy player shows and the
        // driver's luggageIsGone is set; eight more seconds take the car out to x 60.
        Assert.Equal(3, PlayerLevelEndEscape.HINT_COUNT);
        EngineHost.RunSeconds(4f);
        Assert.True(Find("DummyPlayer").activeSelf);
        Assert.True(Find("Driver").GetComponent<Animator>().GetBool("luggageIsGone"));
        EngineHost.RunSeconds(8f);
        Assert.Equal(60f, Find("GuardCar").transform.position.x);
        Assert.Contains("WinTitle: LEVEL COMPLETE", Screen());
    }

    [Fact]
    public void RisingSpikesHurtThePlayerAndTheLavaKills()
    {
        Enter(9);
        EngineHost.PressKey(KeyCode.UpArrow, 1.25f);
        Assert.Equal(100f, PlayerHealth().health);
        EngineHost.RunSeconds(2f);
        // Two seconds on the spikes cost exactly 20 health. The lava on the right then takes all
        // of it, and the failure title follows 2.5 seconds later.
        Assert.Equal(80f, PlayerHealth().health);
        EngineHost.PressKey(KeyCode.UpArrow, 1f);
        EngineHost.PressKey(KeyCode.RightArrow, 1.5f);
        Assert.Equal(0f, PlayerHealth().health);
        EngineHost.RunSeconds(2.5f);
        Assert.Contains("LoseTitle: LEVEL FAILED", Screen());
    }

    [Fact]
    public void TheDumpedCarsSplashPlaysStopsAndClearsAway()
    {
        Enter(20);
        EngineHost.PressKey(KeyCode.LeftArrow, 1f);
        EngineHost.PressKey(KeyCode.UpArrow, 2.75f);
        EngineHost.RunSeconds(2.6f);
        ParticleSystem splash = Find("Splash").GetComponent<ParticleSystem>();
        // The splash plays 2.6 s after the drive and stops 2.5 s later with its mover script off.
        // SplashFX outlives it, and both are removed within 1.6 more seconds.
        Assert.True(splash.isPlaying);
        EngineHost.RunSeconds(2.5f);
        Assert.False(splash.isPlaying);
        Assert.False(splash.GetComponent<CFX3_Demo_Translate>().enabled);
        Assert.NotNull(Find("SplashFX"));
        EngineHost.RunSeconds(1.6f);
        Assert.Null(Find("SplashFX"));
        Assert.Null(Find("Splash"));
    }


    [Fact]
    public void TheJetSkiRunsOnTheKeysAndTheJetTakesTheCarOutUnderTheHelicoptersFire()
    {
        Enter(20);
        EngineHost.RunSeconds(5f);
        Transform ski = Find("JetSki").transform;
        EngineHost.PressKey(KeyCode.DownArrow, 0.5f);
        // Half a second of the down key moves the ski back below z 46.
        Assert.True(ski.position.z < 46f);

        // The guards' car, then the getaway car: the jet hooks it while the helicopter fires.
        EngineHost.PressKey(KeyCode.LeftArrow, 1f);
        EngineHost.PressKey(KeyCode.UpArrow, 3.25f);
        EngineHost.RunSeconds(8f);
        EngineHost.PressKey(KeyCode.LeftArrow, 1.5f);
        string log = Log(() =>
        {
            EngineHost.PressKey(KeyCode.UpArrow, 2f);
            EngineHost.RunSeconds(15f);
        });
        // This level shows two hints, and the 15 seconds inside Log must raise no exception before
        // the win title.
        Assert.Equal(2, PlayerLevelEndEscape.HINT_COUNT);
        Assert.DoesNotContain("Exception", log);
        Assert.Contains("WinTitle: LEVEL COMPLETE", Screen());
    }

    [Fact]
    public void EachLevelCountsHintsAfreshAndTrapsKeepTheirTimers()
    {
        // A count left from another level would take the player into the tower at once.
        PlayerLevelEndEscape.HINT_COUNT = 1;
        StartLevel(16);
        EngineHost.RunSeconds(2.5f);
        // Starting level 16 puts the count back to 0, and the player is still at the origin 2.5 s
        // later.
        Assert.Equal(0, PlayerLevelEndEscape.HINT_COUNT);
        Assert.Equal(Vector3.zero, PlayerHealth().transform.position);
        StartLevel(9);

        // The tile lets go drop_time after the player steps on it.
        Put(new Vector3(0f, 0.3f, 40f));
        Rigidbody tile = Find("DropTile(Clone)/drop_tile").GetComponent<Rigidbody>();
        EngineHost.RunSeconds(0.5f);
        // 0.5 s after stepping on, the tile is still held in height. By 1.1 s only rotation is
        // frozen and the trap's collider is off, so drop_time falls between the two.
        Assert.Equal(RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation, tile.constraints);
        EngineHost.RunSeconds(0.6f);
        Assert.Equal(RigidbodyConstraints.FreezeRotation, tile.constraints);
        Assert.False(Find("DropTile(Clone)").GetComponent<Collider>().enabled);

        // The dragon's flame burns every 0.2 s while it is out, and not while it is off.
        Put(new Vector3(0f, 0f, 20f));
        // Burnt within 1.2 s, the player loses nothing over the next 1.4 s while the flame is off,
        // then burns again within 0.6 s more.
        EngineHost.RunSeconds(1.2f);
        float burnt = PlayerHealth().health;
        Assert.True(burnt < 100f);
        EngineHost.RunSeconds(1.4f);
        Assert.Equal(burnt, PlayerHealth().health);
        EngineHost.RunSeconds(0.6f);
        Assert.True(PlayerHealth().health < burnt);
        // Out of the flame and straight back, the player burns no faster.
        PlayerHealth().health = 100f;
        Put(new Vector3(0f, 0f, 25f));
        EngineHost.RunSeconds(0.05f);
        Put(new Vector3(0f, 0f, 20f));
        EngineHost.RunSeconds(1f);
        // After 0.05 s out and back again, one second in the flame may cost only 40 to 60 health.
        Assert.InRange(PlayerHealth().health, 40f, 60f);
    }

    [Fact]
    public void StepsWaitOutTheSilenceJumpsAndLandingsSoundAndTheBulbsTakeTurns()
    {
        StartLevel(12);
        Assert.True(GameObject.FindWithTag("BackGroundMusic").GetComponent<AudioSource>().isPlaying);
        EngineHost.PressKey(KeyCode.UpArrow, 0.8f);
        Assert.All(Steps(), s => Assert.Null(s.lastOneShot));
        EngineHost.RunSeconds(0.3f);
        EngineHost.PressKey(KeyCode.Space, 0.02f);
        // A 0.02 s tap of Space plays GrassJump, and the landing plays GrassLand within 0.6 s.
        Assert.Contains(Steps(), s => s.lastOneShot?.name == "GrassJump");
        EngineHost.RunSeconds(0.6f);
        Assert.Contains(Steps(), s => s.lastOneShot?.name == "GrassLand");

        // One bulb of the string is lit at a time, the next one every half second.
        Transform bulbs = Find("XmasLights(Clone)").transform;
        // Single throws unless exactly one of the first six bulbs is active, so each call also
        // checks that only one is lit.
        System.Func<int> lit = () => Enumerable.Range(0, 6).Single(i => bulbs.GetChild(i).gameObject.activeSelf);
        EngineHost.RunSeconds(2.5f);
        int first = lit();
        EngineHost.RunSeconds(0.5f);
        // The lit bulb moves on by one every half second and wraps, e.g. from 5 to 0.
        Assert.Equal((first + 1) % 6, lit());
        // So do the bulbs of a longer string.
        XmasLightBlinking longer = Scenes.Obj("LongString").AddComponent<XmasLightBlinking>();
        longer.WaitValue = 0.5f;
        longer.Lights = Enumerable.Range(0, 12).Select(i => Scenes.Obj("Bulb" + i, longer.transform)).ToArray();
        EngineHost.RunSeconds(0.1f);
        // For a twelve-bulb string built in code with a half-second wait, the last bulb is off 0.1
        // s in.
        Assert.False(longer.Lights[11].activeSelf);
    }

    // The friend to bring out follows the player after a while; killed, it stays down.
    [Fact]
    public void TheFriendFollowsAndOnceKilledStaysDown()
    {
        StartLevel(20);
        EngineHost.RunSeconds(19f);
        civillanCinematics friend = Find("Friend").GetComponent<civillanCinematics>();
        Assert.True(friend.startedFollowing);
        // The friend is set to zero health and struck by a trigger box tagged as an enemy weapon
        // at its position. A second later its animator State is 2 and the game is over.
        friend.health = 0f;
        GameObject club = Scenes.Obj("Club", null, friend.transform.position);
        club.tag = Constants.TANK3D_TAG_ENEMY_WEAPON;
        club.AddComponent<BoxCollider>().isTrigger = true;
        EngineHost.RunSeconds(1f);
        Assert.Equal(2, friend.anim.GetInteger("State"));
        Assert.True(Constants.isGameOver);
    }

    // Footsteps sound the speed band the player moves in: the walk band, with its grounds, when
    // walking, the sneak band when sneaking; the level keeps the menu's music setting.
    [Fact]
    public void FootstepsTakeTheBandOfThePlayersSpeedAndTheLevelKeepsTheMusicSetting()
    {
        Enter(12, "Music");
        // Clicking Music in the menu turns the music off, and the level's music source is not
        // playing.
        Assert.False(GameObject.FindWithTag("BackGroundMusic").GetComponent<AudioSource>().isPlaying);
        AdvFootstepSystem steps = Find("Footsteps").GetComponent<AdvFootstepSystem>();
        StrideToSound walk = steps.mapStrideToTextureGroups[0];
        // A new first band takes speeds up to 3, using the textures of the walk band's third group
        // and a single SneakStep clip; the walk band follows it.
        TextureGroup grass = new TextureGroup { textures = walk.textureGroups[2].textures, moveClips = new[] { new AudioClip("SneakStep", 0.3f) } };
        steps.mapStrideToTextureGroups = new[] { new StrideToSound { maxStrideSpeed = 3f, strideLength = 0.75f, textureGroups = new[] { grass } }, walk };
        Vector3 start = Player.position;
        EngineHost.PressKey(KeyCode.UpArrow, 0.9f);
        // Walking still gives GrassStep clips on every source; sneaking from the same start then
        // gives only SneakStep.
        Assert.All(Steps(), s => Assert.StartsWith("GrassStep", s.lastOneShot.name));
        // The player goes back to the start so the sneaking walk crosses the same ground.
        Player.position = start;
        Click("Sneak");
        EngineHost.PressKey(KeyCode.UpArrow, 1.8f);
        Assert.All(Steps(), s => Assert.Equal("SneakStep", s.lastOneShot.name));
        Click("Sneak");
        EngineHost.PressKey(KeyCode.UpArrow, 1.5f);
        // With sneak off again, 1.5 s more of walking gives AsphaltStep clips.
        Assert.All(Steps(), s => Assert.StartsWith("AsphaltStep", s.lastOneShot.name));
    }

    // The floating platform swings about its place.
    [Fact]
    public void TheFloatingPlatformSwingsAboutItsPlace()
    {
        StartLevel(9);
        Transform raft = Find("FloatingPlatform").transform;
        float low = raft.position.y, high = low;
        // Samples the height 28 times over 7 seconds; the swing from lowest to highest must lie
        // between 0.5 and 1.
        for (int i = 0; i < 28; i++)
        {
            EngineHost.RunSeconds(0.25f);
            low = Mathf.Min(low, raft.position.y);
            high = Mathf.Max(high, raft.position.y);
        }
        Assert.InRange(high - low, 0.5f, 1f);
    }

    // A tapped explodable prop goes; nothing else is tapped away.
    [Fact]
    public void ATapRemovesTheExplodablePropUnderTheFinger()
    {
        Scenes.Camera("Main Camera", new Vector3(0f, 0f, -10f));
        GameObject crate = Scenes.Obj("Crate", null, Vector3.zero);
        crate.AddComponent<BoxCollider>();
        crate.AddComponent<ClickOrTapToExplode>();
        // A touch at (100, 100) leaves the crate. One at (640, 360), seen from the camera at z
        // -10, removes it.
        EngineHost.Touch(new Vector2(100f, 100f));
        Assert.NotNull(Find("Crate"));
        EngineHost.Touch(new Vector2(640f, 360f));
        Assert.Null(Find("Crate"));
    }
}
