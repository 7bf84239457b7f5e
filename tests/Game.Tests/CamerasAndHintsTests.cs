// Hints and cinematics of the scene pieces in start/CamerasAndHints.cs.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CamerasAndHintsTests : Play
{
    [Fact]
    public void TheArrowPointsToTheExitBobsOverItOnTheFightTutorialAndTheKeyButtonBlinksByTheDoor()
    {
        // Moves the level-30 escape checkpoint 10 units along +x before the level is built. The
        // arrow is then expected at a yaw of 90 degrees, to one decimal place.
        Scenes.Level(30, "Go right").EscapeCheckPint.position = new Vector3(10f, 0f, 0f);
        StartLevel(30);
        Assert.Equal(90f, GameObject.Find("Arrow").transform.eulerAngles.y, 1);
        Assert.Null(GameObject.Find("ExitArrow"));
        StartLevel(Constants.fightTutorialLevel);
        EngineHost.RunSeconds(0.5f);
        // Half a second into the fight tutorial, the bobbing arrow's local height must be under
        // 2.5.
        Assert.True(GameObject.Find("ExitArrow").transform.localPosition.y < 2.5f);

        // The panda button's tutorial holds the player on the level before the panda level.
        Assert.Contains("TutorialMsg: Press button to spawn Panda for help", StartLevel(6));
        Click("PandaButton");
        Assert.Equal(1, PreferenceManager.GetPandaTutorial());
        Image button = GameObject.Find("UnlockDoor").GetComponent<Image>();
        EngineHost.PressKey(KeyCode.UpArrow, 1.5f);
        List<bool> shown = new List<bool>();
        // Eight samples a quarter second apart cover two seconds. The expected list alternates off
        // and on from the first sample, then stays lit from the sixth sample to the eighth.
        for (int i = 0; i < 8; i++)
        {
            shown.Add(button.enabled);
            EngineHost.RunSeconds(0.25f);
        }
        Assert.Equal(new[] { false, true, false, true, false, true, true, true }, shown);
    }

    [Fact]
    public void OnLevel8TheCartStopWalksThePlayerToTheSeatAtTheExit()
    {
        StartLevel(Constants.pipeTutorialLevel);
        EngineHost.PressKey(KeyCode.RightArrow, 1.5f);
        EngineHost.PressKey(KeyCode.UpArrow, 3.9f);
        EngineHost.PressKey(KeyCode.LeftArrow, 1f);
        // While the player is walked from the cart stop, the joystick is jammed and the camera's
        // follow factor is 0.1. Two seconds later he stands exactly at (0, 0, 16) and the level is
        // complete.
        Assert.True(Player.GetComponent<Controller3DExample>().JamJoystick);
        Assert.Equal(0.1f, Object.FindObjectOfType<Follow>().lerpFactor);
        EngineHost.RunSeconds(2f);
        Assert.Equal(new Vector3(0f, 0f, 16f), Player.position);
        Assert.Contains("LEVEL COMPLETE", Screen());
    }
}
