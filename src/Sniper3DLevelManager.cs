/*
 * Builds and runs the level-select panel for one episode. GenerateLevelsPanelForEpisode marks each
 * level entry locked or selected against the saved escape level. It then replaces the old buttons
 * with one new button per entry at the matching levelPositions slot and gives each
 * Sniper3DLevelWindow its entry index. A click on a window stores the level number in
 * Constants.Selected_Level and calls OnLevelWindowClicked, which marks the selection again,
 * redraws the windows and copies the level's data into Constants. It then shows the coming-soon
 * panel, starts the level or opens the energy panel. EpisodeNum, CurrentLevel and windows are the
 * state these steps share.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Sniper3DLevelManager : MonoBehaviour {

    public GameObject Content;
    public GetMoreEnergyScript getMoreEnergy;
    public GameObject[] levelPositions;
    [Tooltip("Is Level Panel Grid or Scroll")]
    public bool isScrollablePanel = false;
    [Tooltip("Level Button Object to be created in LevelButtonContainer")]
    public GameObject LevelButtonPrefab;
    [Tooltip("The Parent Container of LevelButtons")]
    public GameObject LevelButtonContainer;
    [Tooltip("Level Info For All Episodes")]
    public Sniper3dEpisodeInfo _EpisodeInfo;

    public ChaptersInfo[] chapters;

    MainMenuManager MenuScript;
    /// <summary>
    /// A 0-based index into _EpisodeData, set by GenerateLevelsPanelForEpisode from its 1-based
    /// argument.
    /// </summary>
    int EpisodeNum = 1;

    public AnimateTweenUsingPositionArray IAPScreen;

    public int levelsInChapter = 20;	//used to get index of current Chapter
	int SelectedGunID, OtherGunID;
    /// <summary>
    /// A level number counted across episodes, not an index into _LevelData; to get an index,
    /// methods subtract 1 and LevelToUnlockEpisode.
    /// </summary>
    int CurrentLevel;
    bool IsStart;
    int TrainingLevelsPlayed;

    /// <summary>
    /// The windows found at the last panel build. OnLevelWindowClicked redraws them, so a panel
    /// must be built before clicks are handled.
    /// </summary>
    Sniper3DLevelWindow[] windows;

    public Transform ContentWindow;


    /// <summary>
    /// Waits 0.2 s before using the MainMenuManager singleton, then registers this object's tween
    /// as the manager's LevelsEpisode panel if none was assigned.
    /// </summary>
    public IEnumerator Start()
    {
        yield return new WaitForSeconds(0.2f);

        MenuScript = SingeltonBase<MainMenuManager>.Instance;

        if (SingeltonBase<MainMenuManager>.Instance.LevelsEpisode == null)
            MenuScript.LevelsEpisode = GetComponent<AnimateTweenUsingPositionArray>();
    }	//Start()

    /// <summary>
    /// Enables chapter buttons whose levelsToUnlock is below the saved escape level and returns the
    /// current chapter index. With 20 levels per chapter, escape level 21 gives (21 - 1) / 20 = 1
    /// and level 20 gives 0. Integer division truncates toward zero, so escape level 0 also gives
    /// 0.
    /// </summary>
    public int setChaptersButton()
    {

        int escapeLevel = PreferenceManager.getEscapeLevel();

        int currentChapter = (escapeLevel - 1) / levelsInChapter;

        for (int i = 0; i < chapters.Length; i++)
        {

            Button thisChapterButton = chapters[i].gameObject.GetComponent<Button>();

            if (escapeLevel > chapters[i].levelsToUnlock)
            {
                if (thisChapterButton)
                {
                    thisChapterButton.interactable = true;
                    // Only an unlocked button is selected, so a current chapter that is still
                    // locked gets no selection.
                    if (i == currentChapter)
                        thisChapterButton.Select();
                }

            }
            else if (thisChapterButton)
            {
                thisChapterButton.interactable = false;
            }
        }

        return currentChapter;

    }

    /// <summary>
    /// Plays the click, then builds the panel, with chapterNum used as the 1-based episode number.
    /// </summary>
    public void Selected_chepter(int chapterNum)
    {
        
        SingeltonBase<MainMenuManager>.Instance.playClickSound();

        GenerateLevelsPanelForEpisode(chapterNum);
    }

    public void GenerateLevelsPanelForEpisode(int _episodeNum)
    {
        // Numbers below 1 are ignored, because the index is the number minus one.
        if (_episodeNum < 1) return;

        EpisodeNum = _episodeNum - 1;
        IsStart = true;

        SingeltonBase<EpisodeManager>.Instance.SlectedEpisode(EpisodeNum);
        CurrentLevel = PreferenceManager.getEscapeLevel();
        int escapeLevel = PreferenceManager.getEscapeLevel();

        for (int i = 0; i < _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData.Length; i++)
        {
            // Levels numbered up to the escape level are open, later ones are locked, and the one
            // equal to it is selected. For example, with escape level 12 in an episode numbered 11
            // to 20, levels 11 and 12 are open and 12 is selected.
            if (escapeLevel >= _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].LevelNumber)
            {
                _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsLocked = false;
            }
            else
            {
                _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsLocked = true;
            }

            if (_EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].LevelNumber == escapeLevel)
            {
                _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsSelected = true;
            }

            else _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsSelected = false;
        }

        windows = GetComponentsInChildren<Sniper3DLevelWindow>();

        if (windows != null && windows.Length > 0)
        {
            foreach (Sniper3DLevelWindow window in windows)
            {
                // Old buttons are detached before Destroy because Destroy takes effect only at the
                // end of the frame. If they stayed attached, the GetComponentsInChildren call
                // after the new buttons are made would still find them.
                window.transform.SetParent(null);
                Destroy(window.gameObject);
            }
        }

        for (int j = 0; j < _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData.Length; j++)
        {
            // levelPositions needs at least as many entries as the episode has levels. Each button
            // first goes under LevelButtonContainer without keeping world position, then moves to
            // its slot and is reparented to Content, keeping that world position.
            GameObject LevelButton = Instantiate(LevelButtonPrefab) as GameObject;
            LevelButton.transform.SetParent(LevelButtonContainer.transform, false);
            LevelButton.transform.localScale = new Vector3(1, 1, 1);
            LevelButton.transform.position = levelPositions[j].transform.position;
            LevelButton.transform.SetParent(Content.transform);

		}

        windows = null;
        // Found again after creation. Only active windows under this object are returned, so
        // Content must be in this object's hierarchy for the new buttons to get their data.
        windows = GetComponentsInChildren<Sniper3DLevelWindow>();

        int index = 0;
        foreach (Sniper3DLevelWindow Window in windows)
        {
            // The windows get indices 0, 1, 2 in child order, which must match the order of
            // _LevelData.
            Window.SetWindow(_EpisodeInfo._EpisodeData[EpisodeNum], index,EpisodeNum);
            index++;
        }

        if (isScrollablePanel)
        {

            ScrollToCurrent();
        }
    }

    /// <summary>
    /// From level 3 on, sets the content x to 0 and moves it left by ((CurrentLevel - 3) % 27) *
    /// 250 + 300. Level 5 gives 2 * 250 + 300 = 800, and level 30 wraps back to 300. Levels 1 and 2
    /// leave the position as it is.
    /// </summary>
    public void ScrollToCurrent()
    {
        if (CurrentLevel >= 3)
        {
            ContentWindow.localPosition = new Vector3(0f, ContentWindow.localPosition.y, ContentWindow.localPosition.z);
            ContentWindow.localPosition += Vector3.left * ((CurrentLevel - 3) % 27 * 250f + 300f);
        }
    }

    /// <summary>
    /// Lowers CurrentLevel to GetLatestLevel when CurrentLevel - 1 is larger, then adds the mission
    /// number CurrentLevel - 1 to the event trail.
    /// </summary>
    public void AvoidLockedLevelShow()
    {
        if (CurrentLevel - 1 > GetLatestLevel())
            CurrentLevel = GetLatestLevel();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Missions" + (CurrentLevel - 1), ":Play");
    }

    public int ReturnLevelForGA()
    {
        return CurrentLevel - 1;
    }

    void Update()
    {
    }

    /// <summary>
    /// Uses the same index rule as OnLevelWindowClicked; if the tutorial object exists, its
    /// start-button tween is cancelled first.
    /// </summary>
    void OnPlayButtonPressed()
    {
        GunBuyStoreTutorial TutorialStore = FindObjectOfType<GunBuyStoreTutorial>();

        if (TutorialStore)
            LeanTween.cancel(TutorialStore.StartButtonEp1.gameObject);

        Constants.Selected_Level = CurrentLevel;
        Constants.LevelType = Sniper3DLevelWindow.LevelType.Lvl.ToString();

        LevelSelected(_EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[CurrentLevel - 1 - _EpisodeInfo._EpisodeData[EpisodeNum].LevelToUnlockEpisode]);

        Play();
    }

    void Play()
    {
    }

    /// <summary>
    /// Called by a window after it has stored its number in Constants.Selected_Level. Round trip:
    /// with LevelToUnlockEpisode 10, the window at index 2 has LevelID 12 and stores 13, and 13 - 1
    /// - 10 gives index 2 again.
    /// </summary>
    public void OnLevelWindowClicked()
    {
        CurrentLevel = Constants.Selected_Level;

        for (int i = 0; i < _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData.Length; i++)
        {
            // The loop index is within the episode, so the episode's offset comes off the level.
            if (i == CurrentLevel - 1 - _EpisodeInfo._EpisodeData[EpisodeNum].LevelToUnlockEpisode)
            {
                _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsSelected = true;
            }
            else _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsSelected = false;

        }

        int index = 0;
        foreach (Sniper3DLevelWindow Window in windows)
        {
            Window.SetWindow(_EpisodeInfo._EpisodeData[EpisodeNum], index, EpisodeNum);
            index++;
        }

        // LevelSelected also writes CurrentLevel back into Selected_Level, so the value checked
        // below is the clicked level.
        LevelSelected(_EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[CurrentLevel - 1 - _EpisodeInfo._EpisodeData[EpisodeNum].LevelToUnlockEpisode]);

        if (Constants.Selected_Level >= 41) //from level 41 on show coming soon
        {
            SingeltonBase<MainMenuManager>.Instance.ComingSoon.InAnimation();
        }
        else
        {
            // Energy is only checked here and is spent in playLevel; without enough energy the
            // energy panel opens and no level starts.
            if (EnergyManager.HasEnoughEnergyToPlay())
            {
                playLevel();
            }
            else
            {
                SingeltonBase<MainMenuManager>.Instance.OnEnergyPressed();
            }
        }
    }

    /// <summary>
    /// Spends energy, refreshes the top bar before sliding it out and hides the level screen. It
    /// then sets the shared SwitchScreenScript.Target to the scene for Selected_Level and loads
    /// LoadingScene.
    /// </summary>
    void playLevel()
    {
        EnergyManager.UseEnergy();

        SingeltonBase<MainMenuManager>.Instance.LevelsEpisode.OutAnimation();
        SingeltonBase<MainMenuManager>.Instance.TopBar.gameObject.GetComponent<TopBarScript>().setEnergyBar();
        SingeltonBase<MainMenuManager>.Instance.TopBar.OutAnimation();
        SingeltonBase<MainMenuManager>.Instance.LevelScreenBottomBar.OutAnimation();
        SingeltonBase<MainMenuManager>.Instance.BackButton.OutAnimation();
        SingeltonBase<MainMenuManager>.Instance.HideMenuSceneBGState();

        Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;

        Constants.SelectedGameMode = Constants.GAME_MODE.ESCAPE;

        SwitchScreenScript.Target = FindObjectOfType<SceneSpawnManager>().getSceneName(Constants.Selected_Level);
        Application.LoadLevel("LoadingScene");
    }

    /// <summary>
    /// Copies the entry into static Constants fields, which stay set across the scene load that
    /// playLevel starts; CashCost becomes the cash reward and MinimumXP becomes the level XP.
    /// </summary>
    public void LevelSelected(Sniper3DLevelData data)
    {
        Constants.MissionTitle = data.Title;
        Constants.Objective = data.Objective;
        Constants.Target = data.Target;
        Constants.Intel = data.Intel;
        Constants.WinMessage = data.WinCaseMessage;
        Constants.FailMessage = data.FailCaseMessage;
        Constants.CashReward = data.CashCost;
        Constants.Level_Message = data.Message1;
        Constants.Level_XP = data.MinimumXP;
        Constants.Selected_Level = CurrentLevel;
        Constants.CurrentLevelRequiresSniper = true;
    }


    /// <summary>
    /// Here index is a position in _LevelData, and only the reward, message, XP and level fields
    /// are written, not the mission texts.
    /// </summary>
    public void LevelSelected(int index)
    {
        
            Sniper3DLevelData data = _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[index];
            Constants.CashReward = data.CashCost;
            Constants.Level_Message = data.Message1;
            Constants.Level_XP = data.MinimumXP;
            Constants.Selected_Level = CurrentLevel;
            Constants.CurrentLevelRequiresSniper = true;
        
    }

	public void SetLatestLevel()
	{
		CurrentLevel = GetLatestLevel ();
	}

    /// <summary>
    /// Returns 1 before the gameplay tutorial. After it, the loop gives latestLevel + 1 capped at
    /// the episode's level count, or 0 for a negative latestLevel: latestLevel 3 in a 10-level
    /// episode gives 4, and latestLevel 15 gives 10.
    /// </summary>
    public int GetLatestLevel()
    {
        if(Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial()==false)
        {

            return 1;                   //during tutorial do show levels
        }
        else
        {
            int latestLevel = PreferenceManager.getLatestLevel();
            int levelCount = 0;

            for (int i = 0; i < _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData.Length; i++)
            {
                if (latestLevel >= i)
                {
                    levelCount = i + 1;
                }
            }


            return levelCount;
        }

    }

    /// <summary>
    /// Hides the first window whose LevelID is 0 and moves the content one unit left.
    /// </summary>
    void DisableTutorial()
    {
        foreach (Sniper3DLevelWindow window in windows)
        {
            if (window.LevelID == 0)
            {
                window.gameObject.SetActive(false);
                ContentWindow.localPosition += Vector3.left;
                break;
            }
        }
    }
}
