// The gameplay scene: a level set up from its definition, won or failed with its rewards
// saved, and the leaderboard on the result screen.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test builds the levels it needs through Scenes, plays them, and reads the outcome from
/// Screen(), the spawned objects and the values saved through PreferenceManager.
/// </summary>
public class GameplayTests : Play
{
    // Walks from a plain level's start to its escape point 10 units ahead, and waits for the screen.
    static void Escape()
    {
        // The key is held 3 s and the run goes on 3 s more, so a caller can read the result screen
        // right away; FireLevel's fire at z = 4 lies on this same straight path.
        EngineHost.PressKey(KeyCode.UpArrow, 3f);
        EngineHost.RunSeconds(3f);
    }

    /// <summary>
    /// Adds a T to a marker on the definition at (x, 0, z) and returns it, so the caller can set
    /// its fields and list it on the definition.
    /// </summary>
    static T Place<T>(StickManSpawnDef def, string name, float x, float z) where T : Component
    {
        return Scenes.Marker(def, name, new Vector3(x, 0f, z)).gameObject.AddComponent<T>();
    }

    /// <summary>
    /// Level n with one hurdle, a fire 4 units ahead on the path Escape walks; its Damage_cost of
    /// 150 leaves the player dead, as the failed-level test checks.
    /// </summary>
    static StickManSpawnDef FireLevel(int n)
    {
        StickManSpawnDef def = Scenes.Level(n, "Mind the fire");
        HurdleData fire = Place<HurdleData>(def, "Fire", 0f, 4f);
        fire.Damage_cost = 150f;
        def.hurdle_positions = new[] { fire };
        return def;
    }

    // Goes on from the result screen through the loading screen.
    static void Leave(string button)
    {
        Click(button);
        Assert.Contains("LoadingText: Loading...", Screen());
        EngineHost.RunSeconds(0.6f);
    }

    // A level chosen in the menu is played to its end; Retry, Next and Menu go on through the
    // loading screen, each play spending energy. (Levels 4 and 5 are made plain escape levels here.)
    [Fact]
    public void ALevelChosenInTheMenuIsPlayedThenRetriedThenNextThenBackToTheMenu()
    {
        Scenes.Level(4, "Slip out of the prison: reach the escape point.");
        Scenes.Level(5, "Slip out of the prison: reach the escape point.");
        PreferenceManager.setLevelNumber(4);
        StartGame();
        Open("Play");
        Click("Level4");
        EngineHost.RunSeconds(0.6f);
        Click("Continue");
        Escape();
        Assert.Contains("Menu [button]", Screen());
        // Level 4 was the saved frontier, so winning it raises the escape level to 5.
        Assert.Equal(5, PreferenceManager.getEscapeLevel());
        Leave("Retry");
        Click("Continue");
        Escape();
        Leave("Next");
        Assert.Contains("ObjectiveText: Slip out of the prison", Screen());
        Assert.Equal(5, Constants.Selected_Level);
        Click("Continue");
        Escape();
        Assert.Equal(6, PreferenceManager.getEscapeLevel());
        // Level4, Retry and Next each started a play: from full energy, 1.0 − 3 × 0.2 = 0.4, the
        // same 0.2 step the failed-level test sees after one Retry.
        Assert.Equal(0.4f, EnergyManager.EnergyPercentage);
        Leave("Menu");
        Assert.Equal("Menu", EngineHost.SceneName);
        Assert.Equal(0.4f, EnergyManager.EnergyPercentage);
    }

    /// <summary>
    /// Level 30 gets one guard, civilian, moving tile, key, escape point and hidden laser, and each
    /// must spawn at its marker's position with the values set here.
    /// </summary>
    [Fact]
    public void TheLevelsGuardCivilianHazardKeyAndObjectiveComeFromItsDefinition()
    {
        StickManSpawnDef def = Scenes.Level(30, "Grab the key and get out");
        LevelPositionData guard = Place<LevelPositionData>(def, "Guard", 5f, 5f);
        guard.health = 40f;
        guard.damage = 25f;
        def.positions = new[] { guard };
        def.civilians = new[] { Place<CivilianData>(def, "Cook", -5f, 5f) };
        HurdleData tile = Place<HurdleData>(def, "Tile", 0f, 8f);
        tile.prefabID = 5;
        tile.Tile_movement = 2f;
        tile.floating_speed = 1f;
        def.hurdle_positions = new[] { tile };
        def.Key = Scenes.Marker(def, "Key", new Vector3(3f, 0f, 3f));
        // The escape point gets a position of its own, so the spawned checkpoint's position shows
        // it came from the definition.
        def.EscapeCheckPint.position = new Vector3(-4f, 0f, 15f);
        // A hidden laser marker without timings of its own keeps the prefab's.
        def.InvisibleLaserPositions = new[] { Scenes.Marker(def, "HiddenLaser", new Vector3(8f, 1f, 12f)) };

        Assert.Contains("ObjectiveText: Grab the key and get out", StartLevel(30));
        GameObject enemy = GameObject.FindWithTag(Constants.TANK3D_TAG_ENEMY);
        Assert.Equal(new Vector3(5f, 0f, 5f), enemy.transform.position);
        Assert.Equal(40f, enemy.GetComponent<HealthController>().health);
        Assert.Equal(25f, enemy.GetComponent<AttackAnimationEventReciever>().weapon.hitDamage);
        Assert.True(enemy.GetComponent<AIController>().enabled);
        Assert.Equal(new Vector3(-5f, 0f, 5f), GameObject.FindWithTag(Constants.TANK3D_TAG_CIVILIAN).transform.position);
        Assert.Equal(new Vector3(3f, 0f, 3f), GameObject.FindWithTag("Key").transform.position);
        Assert.Equal(new Vector3(-4f, 0f, 15f), GameObject.FindWithTag(Constants.TANK3D_TAG_ESCAPE_CHECKPOINT).transform.position);
        // The laser is found by its prefab's name with Unity's (Clone) suffix; its onTime of 2
        // comes from the prefab.
        Assert.Equal(2f, GameObject.Find("InvisibleLaserFence(Clone)").GetComponent<DoneLaserBlinking>().onTime);
        Transform moving = Object.FindObjectOfType<TileMovement>().transform;
        EngineHost.RunSeconds(1f);
        // The tile was placed at z = 8; after one second only a forward shift of 1 to 2 units
        // passes, within the Tile_movement of 2.
        Assert.InRange(moving.position.z, 9f, 10f);
    }

    [Fact]
    public void WinningShowsAndSavesTheRewardsAndCallsTheAd()
    {
        Scenes.Level(30, "Reach the escape point");
        StartLevel(30);
        // Log captures the output while walking out, where the level-end ad call is written.
        string log = Log(Escape);
        string screen = Screen();
        Assert.Contains("WinTitle: LEVEL COMPLETE", screen);
        // Level 30 pays 300, ten per level number, as level 1 pays 10 and level 3 sets a
        // CashReward of 30.
        Assert.Contains("CashReward: 300", screen);
        Assert.Contains("TotalReward: 300", screen);
        Assert.Contains("TotalCoins: 10", screen);
        Assert.Contains("Next [button]", screen);
        Assert.DoesNotContain("LoseTitle", screen);
        Assert.Contains("Ad: the level end ad would show", log);
        // A first win from an empty save stores exactly the shown rewards: 10 coins, 300 cash and
        // one hunt.
        Assert.Equal(10, PreferenceManager.getPlayerCoins());
        Assert.Equal(300, PreferenceManager.getPlayerCash());
        Assert.Equal(1, PreferenceManager.getHuntsNumber());
    }

    [Fact]
    public void DyingFailsTheLevelAndRetrySpendsEnergyToPlayItAgain()
    {
        FireLevel(31);
        StartLevel(31);
        Escape();
        Assert.True(Player.GetComponent<Controller3DExample>().isDead);
        string screen = Screen();
        Assert.Contains("LoseTitle: LEVEL FAILED", screen);
        Assert.Contains("Menu [button]", screen);
        Assert.DoesNotContain("Next", screen);
        Assert.Equal(0, PreferenceManager.getPlayerCoins());
        Assert.Contains("Ad: an interstitial ad would show", Log(() => Click("Retry")));
        EngineHost.RunSeconds(1f);
        // Only the Retry is counted in this drop: 1.0 − 0.2 = 0.8.
        Assert.Equal(0.8f, EnergyManager.EnergyPercentage);
        Assert.Contains("Continue [button]", Screen());
        Assert.Equal(31, Constants.Selected_Level);
    }

    [Fact]
    public void OnlyWinningTheFrontierLevelUnlocksTheNextAndTheResultScreenRanksTheBestCoinTotal()
    {
        StartLevel(1);
        Escape();
        Assert.Equal(2, PreferenceManager.getEscapeLevel());
        Assert.DoesNotContain("Menu [button]", Screen());
        Click("Retry");
        EngineHost.RunSeconds(1f);
        Click("Continue");
        Escape();
        // The repeated win of level 1 is no longer the frontier, so the escape level stays 2.
        Assert.Equal(2, PreferenceManager.getEscapeLevel());
        string screen = Screen();
        Assert.Contains("Rank: 1.", screen);
        Assert.Contains("Name: Player", screen);
        // Two wins of 10 coins each give the best total of 20, shown in the first row as the
        // player's.
        Assert.Contains("Score: 20", screen);
        RankData[] rows = Object.FindObjectOfType<LeaderBoardData>().dataRows;
        // The player's row is tinted RGB (0, 120, 47) out of 255; the second row stays empty as
        // there is one entry.
        Assert.Equal(new Color(0f, 120f / 255f, 47f / 255f, 1f), rows[0].Name.color);
        Assert.Equal("", rows[1].Name.text);
        Assert.Contains("leaderboard YOUR_LEADERBOARD_ID would show", Log(() => Click("Leaderboards")));
    }

    [Fact]
    public void AWinGivesTheLevelsXpAndARankUpFlagsTheLevelUpScreen()
    {
        Scenes.Level(9, "Reach the escape point");
        Scenes.Level(10, "Reach the escape point");
        StartLevel(9);
        Escape();
        Assert.False(Constants.ShouldShowLevelUp);
        Click("Next");
        EngineHost.RunSeconds(1f);
        Click("Continue");
        Escape();
        Assert.Equal(2, PreferenceManager.getXP_LEVEL());
        Assert.True(Constants.ShouldShowLevelUp);
        // Constants is static and StartGame opens the level-up screen while this flag is set, so
        // it is cleared for later tests.
        Constants.ShouldShowLevelUp = false;
    }
}
