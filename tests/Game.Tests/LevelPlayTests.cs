// Playing a level: the player's controls, hints, cameras and cinematics.
using UnityEngine;
using Xunit;

/// <summary>
/// Tests start a level, drive the player with keys, clicks and direct moves of Player.position,
/// then check the screen, the player's position and the main camera.
/// </summary>
public class LevelPlayTests : Play
{
    // A trigger on the level with its hidden text.
    static TextMesh Popup(Transform parent, float z)
    {
        GameObject go = Scenes.Obj("Hint", parent, new Vector3(0f, 1f, z));
        go.AddComponent<BoxCollider>().isTrigger = true;
        TextMesh text = Scenes.Obj("HintText", go.transform).AddComponent<TextMesh>();
        text.gameObject.SetActive(false);
        return text;
    }

    /// <summary>
    /// Turns that trigger into a hint holding desc and pointing at its hidden text.
    /// </summary>
    static HintDesc Hint(Transform parent, string desc, float z)
    {
        TextMesh text = Popup(parent, z);
        HintDesc hint = text.transform.parent.gameObject.AddComponent<HintDesc>();
        hint.desc = desc;
        hint.descText = text;
        return hint;
    }

    static void CameraAt(Vector3 offset)
    {
        Assert.True((Player.position + offset - Camera.main.transform.position).magnitude < 0.05f);
    }

    [Fact]
    public void KeysWalkJumpSneakAndClimbThePlayer()
    {
        PreferenceManager.setfighttutorial();
        StartLevel(Constants.fightTutorialLevel);
        EngineHost.PressKey(KeyCode.RightArrow, 1.25f);
        // 1.25 s of walking gives x = 5, that is 4 units per second.
        Assert.Equal(5f, Player.position.x, 1);
        EngineHost.PressKey(KeyCode.Space, 0.1f);
        Assert.True(Player.position.y > 0.5f);
        EngineHost.RunSeconds(1f);
        Assert.Equal(0f, Player.position.y, 2);
        Click("Sneak");
        EngineHost.PressKey(KeyCode.UpArrow, 0.5f);
        // Sneaking for 0.5 s covers only 0.5 units, where walking would cover 2.
        Assert.Equal(0.5f, Player.position.z, 1);
        Assert.Equal(1, Constants.sneakMode);
        Click("Sneak");
        EngineHost.PressKey(KeyCode.UpArrow, 5f);
        Assert.DoesNotContain("ClimbLadder", Screen());
        // The climb button is absent after 5 s; another 0.25 s brings the player to the ladder and
        // it appears.
        EngineHost.PressKey(KeyCode.UpArrow, 0.25f);
        Click("ClimbLadder");
        EngineHost.PressKey(KeyCode.UpArrow, 2.5f);
        EngineHost.RunSeconds(0.5f);
        // The climb ends on top at y = 3, no longer hanging.
        Assert.Equal(3f, Player.position.y, 2);
        Assert.False(Constants.isHangingWithObject);
    }

    [Fact]
    public void WalkingIntoAHintPopsItsTextUpOnceAndOnlyAfterItsKills()
    {
        StickManSpawnDef def = Scenes.Level(30, "Read the hints");
        HintDesc locked = Hint(def.transform, "Take out a guard first", 6f);
        locked.enemiesNeedtokilled = 1;
        def.PopUpDes = new[] { Hint(def.transform, "Guards hear running", 3f), locked };
        StartLevel(30);
        // HINT_COUNT is static, so the checks count from its value at the start.
        int hints = PlayerLevelEndEscape.HINT_COUNT;
        EngineHost.PressKey(KeyCode.UpArrow, 1.5f);
        string screen = Screen();
        Assert.Contains("HintText: Guards hear running", screen);
        Assert.DoesNotContain("Take out a guard first", screen);
        Assert.Equal(hints + 1, PlayerLevelEndEscape.HINT_COUNT);
        EngineHost.RunSeconds(3f);
        Assert.DoesNotContain("HintText", Screen());
        // Walking back over the first trigger shows it no more and counts nothing.
        EngineHost.PressKey(KeyCode.DownArrow, 1.5f);
        Assert.DoesNotContain("HintText", Screen());
        Assert.Equal(hints + 1, PlayerLevelEndEscape.HINT_COUNT);
    }

    [Fact]
    public void TheLevelsSerialHintsAreTakenInOrderAndItsKeyPopupShowsOnItsLevel()
    {
        StartLevel(6);
        Click("PandaButton");
        EngineHost.PressKey(KeyCode.UpArrow, 1.8f);
        Assert.Contains("KeyMessage: Find the key to open this door", Screen());
        Player.position = new Vector3(0f, 0f, 18.5f);
        EngineHost.RunSeconds(0.5f);
        // At 18.5, before the computer hint has been taken, nothing shows; the hints are taken in
        // order.
        Assert.DoesNotContain("HintText", Screen());
        Player.position = new Vector3(0f, 0f, 13f);
        EngineHost.RunSeconds(0.5f);
        Assert.Contains("HintText: The code on the wall works the computer", Screen());
        Player.position = new Vector3(0f, 0f, 16f);
        EngineHost.RunSeconds(1f);
        // The code is typed one digit button at a time, then Enter.
        foreach (char d in "1947") Click(d.ToString());
        Click("Enter");
        EngineHost.RunSeconds(3f);
        Player.position = new Vector3(0f, 0f, 18.5f);
        EngineHost.RunSeconds(0.5f);
        Assert.Contains("HintText: The lasers are off!", Screen());
    }

    [Fact]
    public void TheCameraFollowsCutsToTheDanceAndLooksDownFromTheTower()
    {
        StartLevel(16);
        EngineHost.RunSeconds(1.5f);
        // After one and a half seconds the camera sits 6 up and 6 behind the player.
        CameraAt(new Vector3(0f, 6f, -6f));
        Click("Attack");
        EngineHost.Frame();
        Assert.Equal("DanceCamera", Camera.main.name);
        EngineHost.RunSeconds(3.5f);
        Assert.Equal("Guard2", Object.FindObjectOfType<StickManSpawnManager>().playerMaterial.mainTexture.name);
        EngineHost.PressKey(KeyCode.RightArrow, 2f);
        Assert.All(GameObject.Find("Footsteps").GetComponents<AudioSource>(), s => Assert.StartsWith("ConcreteStep", s.lastOneShot.name));
        EngineHost.PressKey(KeyCode.UpArrow, 2f);
        EngineHost.RunSeconds(4f);
        // Up on the tower at y = 10, the camera moves to 12 up and 3 behind.
        Assert.Equal(10f, Player.position.y, 1);
        CameraAt(new Vector3(0f, 12f, -3f));

        // The radio stops the plane; after the cinematic the level's own buttons come back.
        EngineHost.PressKey(KeyCode.UpArrow, 1f);
        EngineHost.RunSeconds(3f);
        Assert.Contains("PlaneTakeOffText", Screen());
        Assert.DoesNotContain("Attack", Screen());
        EngineHost.RunSeconds(14f);
        Assert.Contains("Attack [button]", Screen());
        Assert.DoesNotContain("GasCylinder", Screen());
    }
}
