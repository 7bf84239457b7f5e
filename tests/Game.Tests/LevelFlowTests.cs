/*
 * Plays through the start's scenes as a player would, using the Play base class's StartGame,
 * clicks, key presses and timed runs, and checks the Screen() text and the values saved through
 * PreferenceManager and PlayerPrefs. Level 1 is won both from its episode button and from its
 * level window, and the two wins are compared. The cinematic is checked through a scripted
 * RunStart whose output is split per scene. Waits are sized to each step: about a second for the
 * loading screen, four for the trip back to the Menu scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The level flow through the start's scenes: the intro cinematic,
// level 1's movement tutorial, rewards on every way into a level, Next at the paid episodes, and
// the way back to the level list.
public class LevelFlowTests : Play
{
    // Plays level 1 from its button on the episode screen (the save past the tutorials) and walks
    // out; returns the result screen.
    string WinLevel1FromItsButton()
    {
        PreferenceManager.setLevelNumber(4);
        StartGame();
        Open("Play");
        Click("Level1");
        return WinLevel1();
    }

    /// <summary>
    /// Expects level 1 to be loading: 1 s covers the loading screen, then Continue starts play and
    /// 3 s of up arrow plus 3 s more bring up the result screen.
    /// </summary>
    static string WinLevel1()
    {
        EngineHost.RunSeconds(1f);
        Click("Continue");
        EngineHost.PressKey(KeyCode.UpArrow, 3f);
        EngineHost.RunSeconds(3f);
        return Screen();
    }

    static void BackToTheMenu()
    {
        Click("Menu");
        EngineHost.RunSeconds(4f);
    }

    [Fact]
    public void TheFirstRunPlaysTheIntroCinematicThenTheMenu()
    {
        // The script dumps the screen, waits 29 s, dumps again, waits 2 s and dumps once more;
        // splitting on the scene header leaves the text before the first dump at index 0, so the
        // three dumps sit at indexes 1 to 3.
        string[] screens = RunStart("screen\nwait 29\nscreen\nwait 2\nscreen\nquit\n").Split("[scene ");
        Assert.StartsWith("IntroCinematic]", screens[1]);
        Assert.StartsWith("IntroCinematic]", screens[2]);
        Assert.Contains("SplashStartCineMatics", screens[2]);
        Assert.StartsWith("Menu]", screens[3]);
        Assert.True(PreferenceManager.GetCineMaticHasPlayed());
    }

    [Fact]
    public void Level1sMovementTutorialRunsThroughItsStepsAsThePlayerWalksOut()
    {
        StartGame();
        Click("Play");
        EngineHost.RunSeconds(2f);
        Click("Continue");
        EngineHost.RunSeconds(2.5f);
        Assert.Contains("TutorialMsg: Use JoyStick to move forward and follow arrow direction", Screen());
        EngineHost.PressKey(KeyCode.UpArrow, 0.7f);
        EngineHost.RunSeconds(1.5f);
        Assert.Contains("TutorialMsg: Move JoyStick left to move left side.", Screen());
        EngineHost.PressKey(KeyCode.UpArrow, 0.8f);
        EngineHost.RunSeconds(1f);
        Assert.Contains("TutorialMsg: Just move towards escape point.", Screen());
        EngineHost.PressKey(KeyCode.UpArrow, 2f);
        Assert.DoesNotContain("TutorialMsg", Screen());
        EngineHost.RunSeconds(3f);
        Assert.Contains("WinTitle: LEVEL COMPLETE", Screen());
        // Walking out saves the movement tutorial as done.
        Assert.Equal(1, PreferenceManager.getMovementtutorial());
    }

    [Fact]
    public void Level1WonFromItsButtonAndFromItsWindowGivesTheSameRewardAndXp()
    {
        Assert.Contains("CashReward: 10", WinLevel1FromItsButton());
        Assert.Equal(10, PreferenceManager.getPlayerCash());
        int xp = PlayerPrefs.GetInt("XP");
        Assert.Equal(10, xp);
        BackToTheMenu();
        // Click returns null when it went through; the window with LevelID 0 is level 1.
        Assert.Null(EngineHost.Click(UnityEngine.Object.FindObjectsOfType<Sniper3DLevelWindow>().Single(w => w.LevelID == 0).gameObject));
        Assert.Contains("CashReward: 10", WinLevel1());
        Assert.Equal(20, PreferenceManager.getPlayerCash());
        // The second win adds the same XP again, 10 + 10 = 20.
        Assert.Equal(2 * xp, PlayerPrefs.GetInt("XP"));
    }

    [Fact]
    public void AfterAGameTheMenuReopensTheLevelListAndBackWalksToTheMainMenu()
    {
        WinLevel1FromItsButton();
        BackToTheMenu();
        string list = Screen();
        Assert.Contains("LevelsTitle: Levels", list);
        Assert.Contains("[button]: Level 1\n", list);
        Assert.Contains(": Level 10\n", list);
        Assert.DoesNotContain("Play [button]", list);
        // Reopening the list after a game clears the gameplay flag.
        Assert.False(Constants.isComingFromGameplay);
        BackFromTheLevelList();
    }

    [Fact]
    public void NextAfterLevel20GoesToTheMenuAndThePaidEpisodesStayLocked()
    {
        PreferenceManager.setLevelNumber(20);
        StartGame();
        Open("Play");
        Click("Level20");
        EngineHost.RunSeconds(1f);
        Click("Continue");
        // The friend follows after 18 seconds; he is brought to the dock.
        EngineHost.RunSeconds(18f);
        EngineHost.PressKey(KeyCode.UpArrow, 12f);
        EngineHost.RunSeconds(6f);
        Assert.Contains("WinTitle: LEVEL COMPLETE", Screen());
        string log = Log(() =>
        {
            Click("Next");
            EngineHost.RunSeconds(4f);
        });
        // Level 21 is in the unbought third episode, so Next must come back to the menu without an
        // exception and leave the selected level at 20.
        Assert.DoesNotContain("Exception", log);
        Assert.Equal("Menu", EngineHost.SceneName);
        Assert.Equal(20, Constants.Selected_Level);
        Assert.Equal(21, PreferenceManager.getEscapeLevel());
        Assert.Contains("[button]: Level 20\n", Screen());
        // Two Backs go from the level list to the episode screen, where the paid episodes stay
        // disabled.
        Open("Back");
        Open("Back");
        Assert.Contains("Episode3 [button, disabled]", Screen());
        Assert.Contains("Episode4 [button, disabled]", Screen());
    }
}
