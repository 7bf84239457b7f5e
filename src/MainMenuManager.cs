/*
 * Drives the main menu as a singleton: screens come and go through tween in and out animations on
 * panels set in the inspector, and each screen that Back can close pushes a MenuAct whose MenuPop
 * runs the reverse animations. Back pops the top act and runs it, so the stack order is the
 * navigation history. Start loads the XP level, creates the stack and shows the main menu.
 * LoadMenuItems reopens the menu after a scene switch, delayed by Invoke, and after gameplay it
 * jumps straight to the last episode's level list. Play either starts the next tutorial level or
 * opens the level-mode screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class MainMenuManager : SingeltonBase<MainMenuManager>
{

    public GameObject MenuSceneBG;
    public GameObject waitingBG;
    public GameObject currentLevelPosition;

    /// <summary>
    /// Undo steps for open screens, newest on top. It is created in Start, so a push before Start
    /// runs would reach a null stack.
    /// </summary>
    private Stack<MenuAct> _menuActStack;
    public AudioSource clickSound;
    public AnimateTweenUsingPositionArray MainMenuBottomBar;
    public AnimateTweenUsingPositionArray LevelScreenBottomBar;
    public NewStoreScript StoreMenu;
    public AnimateTweenUsingPositionArray BackButton;
    public AnimateTweenUsingPositionArray TopBar;
    public AnimateTweenUsingPositionArray BG;
    public AnimateTweenUsingPositionArray Energy;
    public AnimateTweenUsingPositionArray LevelsEpisode;
    public AnimateTweenUsingPositionArray LevelModes;
    public AnimateTweenUsingPositionArray RateUs;
    public AnimateTweenUsingPositionArray LevelUp;
    public AnimateTweenUsingPositionArray ComingSoon;
    public AnimateTweenUsingPositionArray IAPScreen;

    private bool isEnergyView;
    private bool isHealthView;
    private bool isLeaderboardView;
    public bool isIAPView;
    public TextMesh position;
    public TextMesh killCount;

    private int leaderboardStatus;
    LevelData data;

    private bool ignoreInput;
    private bool isOnConnectingScreen;

    private IAPScreenManager IAPHandler;

    /// <summary>
    /// isPlayButtonPressed and isEpisodeButtonPressed only decide which panels OnEnergyPressed
    /// hides; OnBackButtonPressed clears the first and OnPlayNew sets the second.
    /// </summary>
    public bool isPlayButtonPressed;
    public bool isEpisodeButtonPressed;
    private bool isShowingConnectingForLeaderboard;

    private bool loadingEnergy;
    private bool GA_HasStarted;
    private string LevelsType;
    private int SelectedEpisode;

    public void SetIgnoreInput(bool ignore)
    {
        ignoreInput = ignore;
    }

    /// <summary>
    /// The stack is created before InitiateMainMenu because that call pushes the main-menu act.
    /// </summary>
    void Start()
    {

        Constants.xpLevel = PreferenceManager.getXP_LEVEL();

        _menuActStack = new Stack<MenuAct>();

        StartCoroutine(CheckAdLoad());

        InitiateMainMenu();
    }

    public void playClickSound()
    {
        if (clickSound)
            clickSound.Play();
    }

    /// <summary>
    /// Hides the waiting overlay at once, and again after one second of scaled time.
    /// </summary>
    IEnumerator CheckAdLoad()
    {
        waitingBG.SetActive(false);

        yield return new WaitForSeconds(1f);

        waitingBG.SetActive(false);
    }

    /// <summary>
    /// Acts only when the shared SwitchScreenScript.Target is "Menu". When coming back from a game,
    /// isComingFromGameplay is set first, so the InitiateMainMenu call three seconds later takes
    /// the level-list branch; the background shows after 0.1 s and the ad appears with the menu at
    /// 3 s. Otherwise the menu opens after 1 s.
    /// </summary>
    public void LoadMenuItems()
    {

        if (SwitchScreenScript.Target == "Menu")
        {
            if (Constants.isFromGame)
            {
                Constants.isComingFromGameplay = true;
                // Invoke finds methods by name at run time, so renaming InitiateMainMenu,
                // showTapdaqAd or ShowMenuSceneBGState breaks these calls without a compile error.
                Invoke("InitiateMainMenu", 3f);
                Invoke("showTapdaqAd", 3f);
                Invoke("ShowMenuSceneBGState", 0.1f);
            }
            else
            {
                StartCoroutine(CheckAdLoad());
                Invoke("InitiateMainMenu", 1f);
            }
        }
    }

    public void InitiateMainMenu()
    {
        // After gameplay the episode's level list reopens directly over the mode screen, and no
        // main-menu act is pushed: Back goes to the mode screen, then to the main menu. The flag
        // is cleared so the next entry shows the normal main menu.
        if (Constants.isComingFromGameplay) //fetch view depending on the last played level
        {
            TopBar.gameObject.GetComponent<TopBarScript>().setEnergyBar();
            TopBar.InAnimation();
            BackButton.InAnimation();
            ShowLevelModes();
            OnEpisode(Constants.CURRENT_EPISODE);
            // GenerateLevelsPanelForEpisode subtracts one from its argument, so passing
            // CURRENT_EPISODE + 1 builds the panel for the episode value that OnEpisode just
            // stored.
            LevelsEpisode.GetComponent<Sniper3DLevelManager>().GenerateLevelsPanelForEpisode(Constants.CURRENT_EPISODE + 1);
            Constants.isComingFromGameplay = false;
        }
        else
        {
            TopBar.gameObject.GetComponent<TopBarScript>().setEnergyBar();
            TopBar.InAnimation();
            MainMenuBottomBar.InAnimation();

            // Popping this act hides the main-menu bottom bar; OnPlayNew pops it before it opens a
            // level or the mode screen.
            MenuAct menuAct = new MenuAct();
            menuAct.MenuPop += (() =>
                {
                    MainMenuBottomBar.OutAnimation();
                });

            PushMenuAct(menuAct);
        }
    }

    void PushMenuAct(MenuAct _menuAct)
    {
        _menuActStack.Push(_menuAct);
    }

    /// <summary>
    /// Does nothing on an empty stack, so extra Back presses at the main menu have no effect.
    /// </summary>
    public void PopMenuAct()
    {
        if (_menuActStack.Count != 0)
        {
            MenuAct _menuAct = _menuActStack.Pop();
            _menuAct.PopMenu();
        }
    }

    /// <summary>
    /// Only activates the panel. No act is pushed, so Back does not close it.
    /// </summary>
    public void onRateUs()
    {

        RateUs.gameObject.SetActive(true);
    }

    /// <summary>
    /// The pop handler reads the IAPHandler field when Back runs, not when the act was made; both
    /// IAP methods fill that field with the same GetComponent lookup on IAPScreen.
    /// </summary>
    public void OnIAPGetCoins()
    {
        IAPHandler = IAPScreen.GetComponent<IAPScreenManager>();
        IAPHandler.CoinsPanel.InAnimation();
        IAPHandler.CoinsButton.OutAnimation();
        IAPHandler.CashButton.OutAnimation();

        MenuAct menuAct = new MenuAct();
        menuAct.MenuPop += (() =>
            {
                IAPHandler.CoinsPanel.OutAnimation();
                IAPHandler.CoinsButton.InAnimation();
                IAPHandler.CashButton.InAnimation();
            });

        PushMenuAct(menuAct);
    }

    public void OnIAPGetCash()
    {
        IAPHandler = IAPScreen.GetComponent<IAPScreenManager>();
        IAPHandler.CashPanel.InAnimation();
        IAPHandler.CoinsButton.OutAnimation();
        IAPHandler.CashButton.OutAnimation();

        MenuAct menuAct = new MenuAct();
        menuAct.MenuPop += (() =>
            {
                IAPHandler.CashPanel.OutAnimation();
                IAPHandler.CoinsButton.InAnimation();
                IAPHandler.CashButton.InAnimation();
            });

        PushMenuAct(menuAct);
    }

    /// <summary>
    /// Opens the energy panel without pushing an act. The flags decide which panels go out: the
    /// play flag hides the level list, the episode flag hides the mode screen, and with neither set
    /// every level and main-menu panel goes out. They are checked in that order, so the play flag
    /// wins when both are set.
    /// </summary>
    public void OnEnergyPressed()
    {
        hideTapdaqAd();

        Energy.InAnimation();

        Energy.gameObject.GetComponent<GetMoreEnergyScript>().UpdateEnergyStats();

        TopBar.OutAnimation();
        MainMenuBottomBar.OutAnimation();

        

        if (isPlayButtonPressed)
        {
            BackButton.OutAnimation();
            LevelsEpisode.OutAnimation();
            LevelScreenBottomBar.OutAnimation();
        }
        else if (isEpisodeButtonPressed)
        {
            LevelModes.OutAnimation();
            BackButton.OutAnimation();
            LevelScreenBottomBar.OutAnimation();
        }
        else
        {
            BackButton.OutAnimation();
            LevelsEpisode.OutAnimation();
            LevelScreenBottomBar.OutAnimation();
            MainMenuBottomBar.OutAnimation();
        }

        ignoreInput = true;

        playClickSound();
    }

    /// <summary>
    /// Stores the episode so that InitiateMainMenu can reopen it from CURRENT_EPISODE after
    /// gameplay. The pop act brings back the mode screen and background but leaves the Back button,
    /// because the mode screen still has its own act below.
    /// </summary>
    public void OnEpisode(int EpisodeNo)
    {

        BG.OutAnimation();
        LevelModes.OutAnimation();
        LevelsEpisode.InAnimation();
        LevelScreenBottomBar.InAnimation();
        BackButton.InAnimation();
        Constants.CURRENT_EPISODE = EpisodeNo;

        MenuAct menuAct = new MenuAct();
        menuAct.MenuPop += (() =>
            {
                LevelModes.InAnimation();
                LevelsEpisode.OutAnimation();
                LevelScreenBottomBar.OutAnimation();
                BG.InAnimation();
            });

        PushMenuAct(menuAct);
    }

    public void OnLevelUpScreen()
    {

        LevelUp.InAnimation();

        MenuAct menuAct = new MenuAct();
        menuAct.MenuPop += (() =>
            {
                LevelUp.OutAnimation();
            });

        PushMenuAct(menuAct);
    }

    public void moveGameModesScreenAway()
    {
        LevelModes.MoveToPostion(1);
    }

    public void OnStoreButtonPressed()
    {
        Constants.StoreFromMenu = true;
        LevelsEpisode.OutAnimation();

        StoreMenu.CategoryScreenUpgrdaesection.InAnimation();

        StoreMenu.GunsModel.InAnimation();

        StoreMenu.ButtonsCategorySection.InAnimation();

        StoreMenu.MachineBottomBar.InAnimation();

        MenuAct menuAct = new MenuAct();
        menuAct.MenuPop += (() =>
            {
                LevelsEpisode.InAnimation();
                BackButton.InAnimation();
                StoreMenu.MachineBottomBar.OutAnimation();
                StoreMenu.ButtonsCategorySection.OutAnimation();
                StoreMenu.GunsModel.OutAnimation();
                StoreMenu.CategoryScreenUpgrdaesection.OutAnimation();
            });

        // StoreMenu is itself a NewStoreScript, so this GetComponent call returns a NewStoreScript
        // on the same object.
        StoreMenu.GetComponent<NewStoreScript>().OnMachineGun();

        PushMenuAct(menuAct);
        // EventFlowString is replaced and reported, while EventFlowString2 keeps a running trail
        // to which ":Gunshop" is appended.
        Constants.EventFlowString = "Gunshop";
        Constants.ReportEventFlowString();

        Constants.EventFlowString2 += ":Gunshop";
    }

    private void hideTapdaqAd()
    {
        SingeltonBase<NORRELIATapdaqHandler>.Instance.CloseMenuAd();
    }

    public void showTapdaqAd()
    {
        SingeltonBase<NORRELIATapdaqHandler>.Instance.showMainMenuTapdaq();
    }

    /// <summary>
    /// Runs 1.2 s after OnPlayNew hides the top bar. It selects episode 0 and escape mode, then
    /// takes the scene name from Selected_Level.
    /// </summary>
    private void startLevel()
    {
        SingeltonBase<EpisodeManager>.Instance.SlectedEpisode(0);
        Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;

        Constants.SelectedGameMode = Constants.GAME_MODE.ESCAPE;

        SwitchScreenScript.Target = FindObjectOfType<SceneSpawnManager>().getSceneName(Constants.Selected_Level);
        Application.LoadLevel("LoadingScene");
    }

    void ShowMenuSceneBGState()
    {
        MenuSceneBG.SetActive(true);
    }

    public void HideMenuSceneBGState()
    {
    }

    /// <summary>
    /// Until the saved tutorial count reaches Constants.tutorialLevels, Play goes straight into the
    /// next tutorial level: with endTut 1 it selects level 2, spends energy and loads after 1.2 s,
    /// and without enough energy it opens the energy panel instead. After the tutorial it opens the
    /// mode screen.
    /// </summary>
    public void OnPlayNew()
    {
        hideTapdaqAd();

        int endTut = PreferenceManager.getEndTutorial();

        if (endTut < Constants.tutorialLevels)
        {
            if (EnergyManager.HasEnoughEnergyToPlay())
            {
                EnergyManager.UseEnergy();
                Constants.Selected_Level = endTut + 1;
                PopMenuAct();
                TopBar.OutAnimation();
                Invoke("startLevel", 1.2f);
            }
            else
            {
                OnEnergyPressed();
            }
        }
        else
        {
            isEpisodeButtonPressed = true;
            // The main-menu act is popped before ShowLevelModes pushes the mode act, so Back from
            // the mode screen runs the mode act instead of hiding the main bar again.
            PopMenuAct();
            ShowLevelModes();
        }

        playClickSound();
    }

    void ShowLevelModes()
    {
        MainMenuBottomBar.OutAnimation();
        BackButton.InAnimation();
        LevelModes.InAnimation();

        // Back from the mode screen returns to the main menu.
        MenuAct menuAct = new MenuAct();
        menuAct.MenuPop += (() =>
            {
                LevelModes.OutAnimation();
                MainMenuBottomBar.InAnimation();
            });
        PushMenuAct(menuAct);

        // Episode unlock states are refreshed only when the panel has a GameModes component;
        // otherwise the screen shows without that refresh.
        GameModes LevelModesResolution = LevelModes.gameObject.GetComponent<GameModes>();
        if (LevelModesResolution != null)
        {
            SingeltonBase<EpisodeManager>.Instance.checkWhichEpisodeUnlocked();
            LevelModesResolution.setEpisodeStates();
        }
    }

    public void OnAdCoinsPressed()
    {
        IAPScreen.InAnimation();

        MenuAct menuAct = new MenuAct();
        menuAct.MenuPop += (() =>
            {
                IAPScreen.OutAnimation();
            });

        PushMenuAct(menuAct);
    }

    /// <summary>
    /// The sound setting is saved; the music setting holds for the run.
    /// </summary>
    public void OnSoundPressed()
    {
        PreferenceManager.setSoundStatus(!PreferenceManager.getSoundStatus());
        playClickSound();
    }

    public void OnMusicPressed()
    {
        Methods.isMusicEnabled = !Methods.isMusicEnabled;
        // The lookup result is used without a check, so an object tagged BackGroundMusic with an
        // AudioSource must exist.
        AudioSource music = GameObject.FindGameObjectWithTag("BackGroundMusic").GetComponent<AudioSource>();
        if (Methods.isMusicEnabled)
            Methods.playMusic(music);
        else
            Methods.stopMusic(music);
    }

    /// <summary>
    /// Example: main menu, then Play, then an episode. Play pops the main act and pushes the mode
    /// act, and the episode adds one, so the count is 2. The first Back sees 2, keeps the button
    /// and returns to the modes. The second Back sees 1, hides the button and brings back the main
    /// bottom bar.
    /// </summary>
    public void OnBackPressed()
    {
        playClickSound();
        // Back stays while the screen it goes back to has a step of its own: only the last step,
        // back to the main menu, hides it.
        if (_menuActStack.Count <= 1)
            BackButton.OutAnimation();
        OnBackButtonPressed();
    }

    /// <summary>
    /// Pops without touching the Back button, unlike OnBackPressed, and clears isPlayButtonPressed
    /// so OnEnergyPressed no longer treats the level list as open.
    /// </summary>
    public void OnBackButtonPressed()
    {
        PopMenuAct();
        isPlayButtonPressed = false;
    }
}

/// <summary>
/// One undo step. MenuPop starts as an empty handler, so PopMenu can run even when nothing was
/// added, and handlers added with += run in the order they were added.
/// </summary>
public class MenuAct
{
    static Action dbg;
    public event Action MenuPop;
    public MenuAct()
    {
        MenuPop = (() =>
            {

            });
    }

    public void PopMenu()
    {
        MenuPop();
    }
}
