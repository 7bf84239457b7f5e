/*
 * Checks the Menu scene's screens, panels and settings, the episode and level-list buttons, and
 * the XP bar and level-up screen. The constructor registers a stub for the LittleGirlEscape scene,
 * so a level load only records the selected level in loaded. StartAtLevel saves an escape level,
 * starts the game and opens Play. Window picks a level window by its one-based level number.
 * EngineHost.Reset checks what outlives a run.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Menu -> LoadingScene -> level, the menu screens, Back, panels and settings, the episodes, the
// level list, and the XP rank and level-up, through the start's "Menu" scene.
public class MenuTests : Play
{
    string loaded;

    public MenuTests()
    {
        // The stub runs when the level scene loads, so loaded records the level selected at that
        // moment.
        EngineHost.RegisterScene("LittleGirlEscape", () => loaded = "level " + Constants.Selected_Level);
    }

    // After the tutorials Play shows the episode screen with its level buttons.
    void StartAtLevel(int escapeLevel)
    {
        PreferenceManager.setLevelNumber(escapeLevel);
        StartGame();
        Open("Play");
    }

    static Sniper3DLevelWindow Window(int level)
    {
        // LevelID is zero-based: Window(5) is the window with LevelID 4.
        return Object.FindObjectsOfType<Sniper3DLevelWindow>().Single(w => w.LevelID + 1 == level);
    }

    [Fact]
    public void PlayStartsTheNextTutorialAndAChosenLevelLoadsThroughTheLoadingScene()
    {
        StartGame();
        Click("Play");
        // With an empty save, Play leads to the tutorial level: the loading screen is still up
        // after 1.3 s, and level 1 has loaded 0.6 s later.
        EngineHost.RunSeconds(1.3f);
        Assert.Equal("LoadingScene", EngineHost.SceneName);
        EngineHost.RunSeconds(0.6f);
        Assert.Equal("level 1", loaded);

        StartAtLevel(5);
        // A saved level of 5 gives no button for level 6, while Level3, below it, loads at once.
        Assert.Equal("no active object named Level6", EngineHost.Click("Level6"));
        Click("Level3");
        Assert.Equal("LoadingScene", EngineHost.SceneName);
        EngineHost.RunSeconds(0.6f);
        Assert.Equal("level 3", loaded);
    }

    [Fact]
    public void ScreensSlideInAndBackUndoesThemInOrder()
    {
        StartAtLevel(5);
        Assert.Contains("Episode1 [button]", Screen());
        Assert.DoesNotContain("Play [button]", Screen());
        Open("Episode1");
        Assert.Contains("LevelsTitle", Screen());
        Assert.DoesNotContain("Episode1", Screen());
        Open("StoreButton");
        Assert.Contains("UpgradesTitle: Gun shop", Screen());
        Assert.DoesNotContain("LevelsTitle", Screen());
        Open("Back");
        Assert.DoesNotContain("Gun shop", Screen());
        Assert.Contains("LevelsTitle", Screen());
        BackFromTheLevelList();
    }

    [Fact]
    public void PanelsOpenAndCloseAndSettingsHold()
    {
        StartGame();
        Open("AddCoins");
        Open("GetCoins");
        Assert.Contains("CoinPacks", Screen());
        Assert.DoesNotContain("GetCoins", Screen());
        Open("IAPClose");
        Assert.Contains("GetCoins", Screen());
        // Each IAPClose goes back one panel, first to the one with GetCoins, then off it.
        Open("IAPClose");
        Assert.DoesNotContain("GetCoins", Screen());

        Open("Rate");
        Assert.Contains("RateText", Screen());
        Open("RateLater");
        Assert.DoesNotContain("RateText", Screen());

        Open("EnergyButton");
        Assert.Contains("EnergyValue: 100%", Screen());
        Assert.DoesNotContain("Play", Screen());
        Open("EnergyClose");
        Assert.DoesNotContain("EnergyValue", Screen());
        Assert.Contains("Play [button]", Screen());

        AudioSource music = GameObject.Find("BackgroundMusic").GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        Click("Music");
        Assert.False(music.isPlaying);
        Click("Music");
        Assert.True(music.isPlaying);
        Click("Sound");
        Assert.False(PreferenceManager.getSoundStatus());
        // The sound setting is read again after a reset and stays off, while the music is only
        // checked within the run.
        EngineHost.Reset();
        Assert.False(PreferenceManager.getSoundStatus());
    }

    [Fact]
    public void EpisodesOpenAsTheSavedLevelReachesThemAndPaidOnesStayLocked()
    {
        StartAtLevel(12);
        Assert.Null(GameObject.Find("Episode1Locked"));
        // Level 12 lies in the open second episode; the third is not shown yet and the fourth is
        // shown disabled.
        Assert.Contains("Episode2 [button]: Episode 2", Screen());
        Assert.Contains("Level12 [button]: 12 (current)", Screen());
        Assert.DoesNotContain("Episode3", Screen());
        Assert.Contains("Episode4 [button, disabled]", Screen());

        // Past level 20 the third episode shows, still to be bought, and no level button leads into it.
        StartAtLevel(21);
        Assert.Contains("Episode3 [button, disabled]", Screen());
        Assert.DoesNotContain("Level21", Screen());
        Assert.False(Constants.episode3);

        // Buying episode index 2, the third, opens only its first level, 21, and leaves the fourth
        // disabled.
        SingeltonBase<EpisodeManager>.Instance.InappPurchased(2);
        Assert.Contains("Episode4 [button, disabled]", Screen());
        Open("Episode3");
        Assert.True(Window(21)._LevelButton.interactable);
        Assert.False(Window(22)._LevelButton.interactable);
        Assert.Equal(1, SingeltonBase<EpisodeManager>.Instance.getUnlockedLevelsInEpisode(2));

        // The purchase itself is not saved: a new run finds the episode for sale again.
        EngineHost.Reset();
        Scenes.RegisterAll();
        StartAtLevel(21);
        Assert.Contains("Episode3 [button, disabled]", Screen());
    }

    // Unlocked counts stay with each episode's own levels; the paid episodes stay locked.
    [Fact]
    public void UnlockedLevelCountsStayInTheirEpisodes()
    {
        StartAtLevel(12);
        EpisodeManager episodes = SingeltonBase<EpisodeManager>.Instance;
        episodes.setUnlockLevel(20);
        // After unlocking 20 levels, the count for the first episode is 0 and the overall count
        // through the second is 20.
        Assert.Equal(0, episodes.getUnlockedLevelsInEpisode(0));
        Assert.Equal(20, episodes.getOverAllUnlockedLevel(1));
        episodes.unlockAllLevels();
        // With all unlocked, the overall counts for episodes 0 to 3 rise by ten from 11, and
        // episode 4 repeats 41.
        Assert.Equal(new[] { 11, 21, 31, 41, 41 }, Enumerable.Range(0, 5).Select(episodes.getOverAllUnlockedLevel));
        GameModes modes = Object.FindObjectOfType<GameModes>();
        modes.setEpisodeStates();
        // The buttons for episodes 2 and 3 stay non-interactable even then.
        Assert.False(modes.EpisodeButtons[2].interactable || modes.EpisodeButtons[3].interactable);
    }

    [Fact]
    public void LevelButtonsShowStarsLocksAndTheCurrentLevel()
    {
        // Stars are saved under Level{n}Star{k}; two for level 2 show as two stars, and level 3
        // shows none.
        PlayerPrefs.SetInt("Level2Star1", 1);
        PlayerPrefs.SetInt("Level2Star2", 1);
        StartAtLevel(5);
        Assert.Contains("Level2Star2: *", Screen());
        Assert.DoesNotContain("Level2Star3", Screen());
        Assert.DoesNotContain("Level3Star1", Screen());
        Assert.Contains("Level5 [button]: 5 (current)", Screen());
        Assert.Contains("Level6Locked: 6 (locked)", Screen());

        Open("Episode1");
        Assert.Equal("LevelWindow6 is not interactable", EngineHost.Click("LevelWindow6"));
        Assert.True(Window(5).IsSelected);
        Assert.Equal("CurrentLevel", Window(5).transform.parent.name);
        Assert.Contains("Girl: You are here", Screen());
        // Click returns null when it went through; a frame later the loading scene is up with
        // level 3 chosen and a cash reward of 30, ten per level number.
        Assert.Null(EngineHost.Click("LevelWindow3"));
        EngineHost.Frame();
        Assert.Equal("LoadingScene", EngineHost.SceneName);
        Assert.Equal(3, Constants.Selected_Level);
        Assert.Equal(30, Constants.CashReward);

        StartAtLevel(41);
        Open("Episode5");
        // Level 41 opens the coming-soon message and stays in the Menu scene.
        Open("LevelWindow41");
        Assert.Equal("Menu", EngineHost.SceneName);
        Assert.Contains("ComingSoonText: New levels coming soon", Screen());
        Open("ComingSoonOk");
        Assert.DoesNotContain("ComingSoonText", Screen());
    }

    [Fact]
    public void TheTopBarShowsTheXpRankAndARankUpOpensTheLevelUpScreen()
    {
        PlayerPrefs.SetInt("XP", 130);
        Constants.ShouldShowLevelUp = true;
        Constants.Selected_Level = 3;
        StartGame();
        Assert.Contains("Rank: 2", Screen());
        // 130 XP reads as rank 2, with 30 of 200 on the bar.
        Assert.Equal(30f / 200f, GameObject.Find("XPBar").GetComponent<Image>().fillAmount);

        // After one second the menu has taken the level-up flag and shows the level-up screen for
        // rank 2.
        EngineHost.RunSeconds(1f);
        Assert.False(Constants.ShouldShowLevelUp);
        Assert.Contains("LevelUpNumber: 2", Screen());
        Assert.Contains("Coins: 1", Screen());
        Assert.Contains("RateText", Screen());
        Open("Proceed");
        Assert.DoesNotContain("LevelUpTitle", Screen());
    }

    // With no energy the clicked window of a later episode stays the selected one under the
    // energy panel.
    [Fact]
    public void AWindowClickedInALaterEpisodeIsTheSelectedOne()
    {
        PlayerPrefs.SetInt("Energy", 0);
        StartAtLevel(15);
        Open("Episode2");
        // The click goes through, but with energy at 0 the energy panel opens instead.
        Assert.Null(EngineHost.Click(Window(12).gameObject));
        EngineHost.RunSeconds(0.5f);
        Assert.Contains("EnergyValue: 0%", Screen());
        Assert.True(Window(12).IsSelected);
        Assert.False(Window(15).IsSelected);
    }
}
