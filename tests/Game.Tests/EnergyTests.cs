/*
 * Energy is set through PlayerPrefs, then read back from the menu's energy bar, its value text and
 * EnergyManager as level 5 is chosen with and without energy.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Energy, through the start's "Menu" scene.
public class EnergyTests : Play
{
    [Fact]
    public void PlayingSpendsEnergyAndWithoutItTheEnergyPanelOpensUntilItRefills()
    {
        PreferenceManager.setLevelNumber(5);
        PlayerPrefs.SetInt("Energy", 1);
        StartGame();
        Image bar = GameObject.Find("EnergyBar").GetComponent<Image>();
        // One unit fills 0.2 of the bar; choosing level 5 spends it and loads the loading scene.
        Assert.Equal(0.2f, bar.fillAmount);
        Open("Play");
        Click("Level5");
        Assert.Equal(0f, bar.fillAmount);
        Assert.Equal("LoadingScene", EngineHost.SceneName);

        StartGame();
        Open("Play");
        Open("Level5");
        // With no energy left, choosing the level keeps the menu up and shows 0%.
        Assert.Equal("Menu", EngineHost.SceneName);
        Assert.Contains("EnergyValue: 0%", Screen());

        // Twenty minutes later two units have come back.
        PlayerPrefs.SetString("EnergyRefillStart", (DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 1200).ToString());
        Click("EnergyClose");
        Assert.Equal(0.4f, GameObject.Find("EnergyBar").GetComponent<Image>().fillAmount);
        Assert.True(EnergyManager.HasEnoughEnergyToPlay());
    }
}
