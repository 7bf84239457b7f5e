using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 19 (vehicles and escape endings), 20 (hazards and traps), 22 (audio) and 23 (effects),
// through the start's levels 9, 12 and 20.
public class EscapeHazardTests : Play
{
    public EscapeHazardTests() { Methods.isMusicEnabled = true; }

    // Chooses the level on the episode screen, as a user does, after the given menu clicks.
    void Enter(int level, params string[] menuClicks)
    {
        PreferenceManager.setLevelNumber(20);
        StartGame();
        foreach (string name in menuClicks) Click(name);
        Open("Play");
        Click("Level" + level);
        EngineHost.RunSeconds(1f);
        Click("Continue");
    }

    static GameObject Find(string name) { return GameObject.Find(name); }
    static HealthController Player() { return GameObject.FindWithTag(Constants.TANK3D_TAG_PLAYER).GetComponent<HealthController>(); }

    [Fact]
    public void TheCarComesTheDriverWalksOffAndTheStolenCarWinsTheLevel()
    {
        Enter(12);
        EngineHost.PressKey(KeyCode.UpArrow, 1.6f);
        Assert.Equal(1, PlayerLevelEndEscape.HINT_COUNT);
        Assert.Null(Find("GuardCar"));
        EngineHost.PressKey(KeyCode.UpArrow, 1.6f);
        Assert.NotNull(Find("GuardCar"));
        EngineHost.RunSeconds(1.2f);
        Assert.DoesNotContain("Attack", Screen());
        EngineHost.RunSeconds(9f);
        Assert.Equal(new Vector3(4f, 0f, 22f), Find("GuardCar").transform.position);
        Assert.Null(Find("GuardCar/Driver"));
        Assert.Contains("Attack [button]", Screen());

        EngineHost.PressKey(KeyCode.RightArrow, 1f);
        EngineHost.PressKey(KeyCode.UpArrow, 2.1f);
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
        Assert.Equal(100f, Player().health);
        EngineHost.RunSeconds(2f);
        Assert.Equal(80f, Player().health);
        EngineHost.PressKey(KeyCode.UpArrow, 1f);
        EngineHost.PressKey(KeyCode.RightArrow, 1.5f);
        Assert.Equal(0f, Player().health);
        EngineHost.RunSeconds(2.5f);
        Assert.Contains("LoseTitle: LEVEL FAILED", Screen());
    }

    static AudioSource[] Steps() { return Find("Footsteps").GetComponents<AudioSource>(); }

    [Fact]
    public void FootstepsSoundTheGroundAndTheLevelKeepsTheMusicSetting()
    {
        Enter(12, "Music");
        Assert.False(GameObject.FindWithTag("BackGroundMusic").GetComponent<AudioSource>().isPlaying);
        EngineHost.PressKey(KeyCode.UpArrow, 0.9f);
        Assert.All(Steps(), s => Assert.StartsWith("GrassStep", s.lastOneShot.name));
        EngineHost.PressKey(KeyCode.UpArrow, 1.5f);
        Assert.All(Steps(), s => Assert.StartsWith("AsphaltStep", s.lastOneShot.name));
        Methods.isMusicEnabled = true;
    }

    [Fact]
    public void TheDumpedCarsSplashPlaysStopsAndClearsAway()
    {
        Enter(20);
        EngineHost.PressKey(KeyCode.LeftArrow, 1f);
        EngineHost.PressKey(KeyCode.UpArrow, 2.75f);
        EngineHost.RunSeconds(2.6f);
        ParticleSystem splash = Find("Splash").GetComponent<ParticleSystem>();
        Assert.True(splash.isPlaying);
        EngineHost.RunSeconds(2.5f);
        Assert.False(splash.isPlaying);
        Assert.NotNull(Find("SplashFX"));
        EngineHost.RunSeconds(1.6f);
        Assert.Null(Find("SplashFX"));
        Assert.Null(Find("Splash"));
    }
}
