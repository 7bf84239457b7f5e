/*
 * Level-up popup. Half a second after start it registers its own tween and the coming-soon tween
 * with MainMenuManager. If Constants.ShouldShowLevelUp is set, it clears the flag, opens the
 * level-up screen and fills it with the current XP level. Filling the screen grants one coin,
 * refreshes the top bar when one exists, and can open the rate prompt.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class LevelUpScript :MonoBehaviour
{

    public AudioSource levelUpSound;
    MainMenuManager _menu;
    public Text _LevelNo;
    public Text levelUpReward;
    public GameObject ComingSoon;

    // Use this for initialization
    IEnumerator Start()
    {
        // _menu is assigned only after this wait, and OnProceed relies on it, so the popup's own
        // fields are wired half a second after the object starts.
        yield return new WaitForSeconds(0.5f);
        _menu = SingeltonBase<MainMenuManager>.Instance;
        _menu.LevelUp = this.GetComponent<AnimateTweenUsingPositionArray>();
        _menu.ComingSoon = ComingSoon.GetComponent<AnimateTweenUsingPositionArray>();
        if (Constants.ShouldShowLevelUp)
        {
            // The flag is cleared before the screen opens, so each level-up flagged by
            // LevelWinFail.SetValuesToPreference shows once.
            Constants.ShouldShowLevelUp = false;
            _menu.OnLevelUpScreen();
            ShowLevelUpScreen( PreferenceManager.getXP_LEVEL());
            
        }

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowLevelUpScreen(int level)
    {
        _LevelNo.text = level.ToString();
        levelUpReward.text = "1";
        // The reward label is fixed at "1" to match this single coin added to the player's
        // balance.
        Constants.incrementPlayerCoins(1);
        if (TopBarScript.Instance != null)
        {
            TopBarScript.Instance.UpdateLevelUpInTopBar();
            TopBarScript.Instance.UpdatePlayerCoinsInTopBar();
        }
        if (!PreferenceManager.HasRatedUs && Constants.Selected_Level >= 3)
        {
            SingeltonBase<MainMenuManager>.Instance.onRateUs();
        }
        }

    public void OnProceed()
    {

        SingeltonBase<MainMenuManager>.Instance.playClickSound();
        _menu.OnBackButtonPressed();
    }

    public void ComingSoonClicked()
    {
        SingeltonBase<MainMenuManager>.Instance.playClickSound();
        SingeltonBase<MainMenuManager>.Instance.ComingSoon.OutAnimation();
    }

}
