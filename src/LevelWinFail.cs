/*
 * Runs the end-of-level result screen for both wins and fails. OnEnable runs first on activation.
 * It marks the scene, resumes time, counts a hunt and hides the gameplay HUD. SetValues then
 * computes rewards, updates tutorial and unlock preferences, lays out the win or fail objects and
 * starts the stat animation, and ShowLevelWinFail tweens the panels in. Start, which follows,
 * clears the leaderboard rows, shows an ad chosen by level number and polls LeaderBoardManager
 * until it is ready. The Menu, Retry and Next buttons each reset the run counters in Constants and
 * load LoadingScene with SwitchScreenScript.Target set to the next scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using System;

public class LevelWinFail: MonoBehaviour
{
	/// <summary>
	/// Matched as a substring of the loaded scene name in SetValues.
	/// </summary>
	private const string TrainingLevel = "TrainingLevel";
	public Text LoadingLB;
	public GameObject LeaderBoardBody;
	public LeaderBoardData LBData;

	public AnimateTweenUsingPositionArray MainScreen;

	public AnimateTweenUsingPositionArray BottomArea;
	float waitTime=4f;
	public GameObject bgscreenWin;

	public GameObject bgscreenFail;
	public Text CashReward;
	public Text HeadShots;
	public Text TotalReward;
	public Text Message;
	public Text totalKP;
	public GameObject SetUpTitle;
	
	public GameObject WinTitle;
	
	public GameObject LoseTitle;
	
	
	public GameObject MenuButton;
	
	public GameObject RetryButton;
	
	public GameObject NextButton;
	public GameObject EmptyObject;	
	
	public GameObject BottomBarFailed;
	
	public GameObject LevelData;
	
	public GameObject LeaderBoard;
	
	public GameObject HudItems;
	public GameObject GameItems;
	
	int reward;
	int xp;
	public PlayerController ControlScript;
	
	public Text connectingScreenTxt;
	public Text Coins;
	public Text ValuableCoins;
	public Text TotalCoins;
	
	[Tooltip("the screens and Objects u want to turn on in the hud in Win Situation")]
	public Transform[] WinContextComponents;
	
	[Tooltip("the screens and Objects u want to turn on in the hud in Fail Situation")]
	public Transform[] FailContextComponents;
	
	public AnimateTweenUsingPositionArray retryOnlyDialouge;
    public AnimateTweenUsingPositionArray MissionCash;
    public AnimateTweenUsingPositionArray HeadShotCash;
    bool IsMissionAFailure = false;
	
	/// <summary>
	/// Shows an animated loading label until LeaderBoardManager reports ready, then reveals the
	/// leaderboard body and asks the manager to fill it.
	/// </summary>
	private IEnumerator WaitingLeaderboard()
	{
		LoadingLB.text=string.Empty;
		if(!SingeltonBase<LeaderBoardManager> .Instance .isLeaderBoardReady)
		{
			// The body is hidden only if the data is not ready on entry; the line after the loop
			// turns it back on in every case.
			LeaderBoardBody .SetActive (false);
		}
		int count=0;
		// The first readiness check comes one second in, so even an already-ready leaderboard
		// waits a second before assignData.
		yield return new WaitForSeconds (1f);
		while (!SingeltonBase<LeaderBoardManager> .Instance .isLeaderBoardReady) {
		if(count==0)
				LoadingLB.text="Loading.";
		else if (count==1)
				LoadingLB.text="Loading..";
			else 
				LoadingLB.text="Loading...";	
			count++;
			// count cycles 0, 1, 2, 0, and so on, so the label steps through one, two and three
			// dots once a second and repeats.
			count%=3;
			yield return new WaitForSeconds(1f);
		}
		LoadingLB.text=string.Empty;
		LeaderBoardBody .SetActive (true);
		
		SingeltonBase<LeaderBoardManager> .Instance.assignData ();
		yield return new WaitForSeconds(0.1f);

	}
	
	void ShowAdd()
	{
	}
	/// <summary>
	/// Ranks are 1-based, so rank r fills row r-1. Ranks past the row count are dropped, and rank
	/// must be at least 1.
	/// </summary>
	public void setUserData(int rank,string name,int score)
	{
		if (rank <= LBData.dataRows.Length) 
			LBData.dataRows [rank -1].SetRankData(rank,name,score,false);
	}
	/// <summary>
	/// Writes the player's own row with the highlight flag true. Ranks at or past the table size
	/// are pinned to the last row but keep their real number. With 10 rows, rank 57 shows in row
	/// index 9 as 57, and rank 10 uses the same index. Rank 0 or below is ignored.
	/// </summary>
	public void setPlayerDataInRow(int rank,string name,int score)
	{
		if (rank>0)
		{
			if (rank >= LBData.dataRows.Length) 
				LBData.dataRows[LBData.dataRows.Length-1].SetRankData(rank, name, score, true);
			else 
				LBData.dataRows[rank-1].SetRankData(rank, name, score, true);
		}
	}
	// Use this for initialization
	void Start ()
    {
		
		// Any exception from the ad or leaderboard calls is only logged. If it happens before
		// StartCoroutine, the loading label never starts.
		try {
			// Every row starts as the -1 and empty placeholder until leaderboard data arrives.
			for(int i=0;i<LBData.dataRows .Length ;i++)
			{
				LBData.dataRows [i].SetRankData (-1, string.Empty, -1, false);
			}
			// Levels divisible by 3 (0, 3, 6 and so on) get the level-end ad; all others get the
			// cross-promotion call with the level number.
			if (Constants.Selected_Level % 3==0 ) {
                SingeltonBase<NORRELIATapdaqHandler>.Instance.ShowLevelEndAd();
            }
            else
            {
                SingeltonBase<NORRELIATapdaqHandler>.Instance.ShowCrossPromotionOnNoInventory(Constants.Selected_Level);
            }

			// The score request goes out before polling starts; WaitingLeaderboard only waits on
			// isLeaderBoardReady.
			SingeltonBase<LeaderBoardManager>.Instance.GetPlayerScore();
			StartCoroutine (WaitingLeaderboard ());
        }
        catch(Exception e)
		{
			Debug.Log (e);
		}
    
    }
	
	// Update is called once per frame
	void Update ()
    {
    }
	
	/// <summary>
	/// Runs every time the result object is activated, and on the first activation it runs before
	/// Start.
	/// </summary>
	void OnEnable()
	{


        Constants.Current_Scene= Constants.Android_Scene.LEVELFAILCOMPLETE;
        // A run played with the promo weapon is recorded as such once its result screen appears.
        if(Constants.shouldShowPromoWeapon && !Constants.hasPlayedWithPromo)
        {
            Constants.hasPlayedWithPromo = true;
        }

     
        
		// resumeGame restores timescale 1 only if Methods recorded a pause.
		Methods.resumeGame();

        	// Every activation counts one hunt, whether the level was won or failed.
        	PreferenceManager.setHuntsNumber (PreferenceManager.getHuntsNumber () + 1);
	
        HudItems.SetActive(false);
        GameItems.SetActive(false);

		Constants.BeginPressed=false;

		// SetValues fills the labels and toggles the win or fail objects first; ShowLevelWinFail
		// afterwards only animates and picks the background.
		SetValues();
		
		// Both branches show the screen. The game-over branch also sets waitTime: 4 after a bite
		// death, which clears that flag, and 2 otherwise.
		if (Constants.isGameOver)
		{
			if(Constants.isDeadByBite)
			{
				Constants.isDeadByBite = false;
				waitTime = 4f;
			}
			else
			{
				waitTime = 2f;
			}
			ShowLevelWinFail();
		}
		else
		{
			ShowLevelWinFail();
		}
	}
	void ShowLevelWinFail()
    {
        MainScreen.InAnimation();
        LevelWinFailAnimation();
    }
	
	#region Button Methods
	
	void ShowAd()
	{
        AdManager.ShowTapdaqAd();
    }
								
	/// <summary>
	/// Shows an ad, clears the run's counters and returns to the menu through LoadingScene.
	/// </summary>
	public void OnMainMenu()
	{
		ShowAd ();
		
		Constants.reset ();
		int fresh = 0;
		Constants.Total_Dragons = fresh;
		Constants.KIll_count_dragons =fresh;
		Constants.WingShots=fresh;
		Constants.HeadShots=fresh;

        // Players who have not finished the game tutorial are flagged as coming from it.
        if (!PreferenceManager.getGameTutorialShowin()) {
			Constants.isComingFromTutorial=true;
		}
		Constants.AppendIfContainsAndLog (ref Constants.EventFlowString2,":Menu",":Play");
		
		SwitchScreenScript.Target="Menu";
		
		// The scene switch is not immediate, so the flag and menu calls after LoadLevel still run
		// in this frame.
		Application.LoadLevel("LoadingScene");
		
		Constants.isFromGame=true;
		
		SingeltonBase<MainMenuManager> .Instance.playClickSound();
		
		SingeltonBase<MainMenuManager> .Instance.LoadMenuItems();
		
	}
	
	public void OnRetry()
    {
        Constants.reset ();
		int fresh = 0;
		Constants.Total_Dragons = fresh;
		Constants.KIll_count_dragons =fresh;
		Constants.WingShots=fresh;
		Constants.HeadShots=fresh;
		// Only the first retry recorded in the flow string appends ":Retry".
		if(!Constants.EventFlowString.Contains ("Retry"))
		Constants.AppendIfContainsAndLog (ref Constants.EventFlowString, ":Retry", "FreeDialogue");
        
        // Time.timeScale is set directly because Methods.resumeGame changes it only when its own
        // pause flag is set.
        Time.timeScale=1;
		// Music volume becomes 0.5 × 1.38 = 0.69. This needs an object tagged BackGroundMusic that
		// has an AudioSource.
		GameObject.FindGameObjectWithTag("BackGroundMusic").GetComponent<AudioSource>().volume=0.5f*1.38f;
		Methods.resumeGame();
		// The rest of the retry runs in a coroutine so it can wait a fixed update after the ad.
		StartCoroutine(onRetryPressedRoutine());
	}
	/// <summary>
	/// Chooses where a retry goes. With the promo tank it goes to the menu without spending energy.
	/// With enough energy it spends one and replays the same level, or loads hintMode in RIOT mode.
	/// Otherwise it goes back to the menu.
	/// </summary>
	IEnumerator onRetryPressedRoutine()
	{
        Constants.isLevelComplete = false;
        ShowAd();
        yield return new WaitForFixedUpdate();

        if (Constants.retryWithPromoTank) {
            Constants.retryWithPromoTank = false;
            Constants.hasPlayedWithPromo = true;
           
            SwitchScreenScript.Target = "Menu";

            Application.LoadLevel("LoadingScene");

            // yield break skips the click sound at the end, so only the other two branches play
            // it.
            yield break;
        } else if (EnergyManager.HasEnoughEnergyToPlay()) {
            // The fired-bullet count is cleared only when the level is actually replayed.
            Constants.Bullet_Fired = 0;
            EnergyManager.UseEnergy ();
            if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT) {
				Application.LoadLevel("hintMode");
			} else {
				SwitchScreenScript.Target = FindObjectOfType<SceneSpawnManager>().getSceneName(Constants.Selected_Level);
				Application.LoadLevel("LoadingScene");
			}
		} else {
			SwitchScreenScript.Target="Menu";
			Application.LoadLevel("LoadingScene");
			Constants.isFromGame = true;
			SingeltonBase<MainMenuManager> .Instance.LoadMenuItems();
		}
		
		SingeltonBase<MainMenuManager> .Instance.playClickSound();
	}
	
	private void OnMoreGames()
	{
	}
	
	/// <summary>
	/// Moves to the next level when allowed, otherwise to the menu, always through LoadingScene.
	/// </summary>
	public void OnNext()
	{
        ShowAd ();
		
		Constants.reset ();
		int fresh = 0;
		Constants.Total_Dragons = fresh;
		Constants.KIll_count_dragons =fresh;
		Constants.WingShots=fresh;
		Constants.HeadShots=fresh;

        if (!PreferenceManager.getGameTutorialShowin()) {
			Constants.isComingFromTutorial=true;
		}

		
		Constants.AppendIfContainsAndLog (ref Constants.EventTutorialFinish,":Next","TutorialComplete");

		Constants.AppendIfContainsAndLog (ref Constants.EventFlowString2,":Next",":Play");

        // Advances only with energy, while the level is below 40 and the next level's episode is
        // not one still to be bought, so this button never goes past 40 nor into an unbought paid
        // episode. Energy is spent only when advancing; otherwise the target is the menu.
        EpisodeManager episodes = SingeltonBase<EpisodeManager>.Instance;
        episodes.checkWhichEpisodeUnlocked();
        if (EnergyManager.HasEnoughEnergyToPlay() && Constants.Selected_Level < 40 && !episodes.checkEpisodeIsInappEpisode(episodes.IdentifyEpisodeNum(Constants.Selected_Level + 1))) {
			EnergyManager.UseEnergy();
			// For example, finishing level 7 with energy, when level 8's episode is not a paid
			// one, spends one energy and targets level 8's scene.
			Constants.Selected_Level+=1;
			
			SceneSpawnManager sceneSpawner = FindObjectOfType<SceneSpawnManager>();
			SwitchScreenScript.Target = sceneSpawner.getSceneName(Constants.Selected_Level);
			
		}
		else
		{
			Constants.isFromGame = true;
			
			SwitchScreenScript.Target = "Menu";
		}

		
		SingeltonBase<MainMenuManager> .Instance.playClickSound();

            // LoadingScene loads on both paths; the else branch above only changed the target.
            Application.LoadLevel("LoadingScene");

        // isFromGame ends up true on both paths, including the advancing one.
        Constants.isFromGame = true;

		SingeltonBase<MainMenuManager> .Instance.LoadMenuItems();
	}
	
	public void showLB()
	{
		SingeltonBase<LeaderBoardManager>.Instance.OnShowLeaderBoard();
	}
	#endregion
	
	/// <summary>
	/// Computes the result figures and updates tutorial flags, unlock progress, coins and the
	/// leaderboard. It lays out the win or fail UI and starts the stat animation, then passes cash,
	/// gold, kill points and XP to SetValuesToPreference.
	/// </summary>
	private void SetValues()
	{
		int cashEarned = Constants.getLevelCash();
		// Gold counts whole 200s of cash before the headshot bonus, so 1000 gives 5 and 399 gives
		// 1.
		int gold = Mathf.FloorToInt (cashEarned / 200.0f);
        int trainingKillPoints;
        if (UnityEngine.Application.loadedLevelName.Contains(TrainingLevel))
        {
            trainingKillPoints = 1;
        }
        else
        {
            trainingKillPoints = 0;
        }

        int killPoints = Constants.getLevelKP();

        // Zero kill points for the level marks the mission as a failure.
        if (killPoints == 0)
        {
            IsMissionAFailure = true;
        }
        bool hasAlreadyPassedTutorialForCurrentLevel = false;
        if(Constants.Selected_Level - 1 == 0 && Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayMovementTutorial())
        {
            hasAlreadyPassedTutorialForCurrentLevel = true;
        }
        else if (Constants.Selected_Level - 1 == 1 && Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
        {
            hasAlreadyPassedTutorialForCurrentLevel = true;
        }
        else if (Constants.Selected_Level - 1 == 2 && Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial2())
        {
            hasAlreadyPassedTutorialForCurrentLevel = true;
        }
        else if (Constants.Selected_Level - 1 == 3 && Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3())
        {
            hasAlreadyPassedTutorialForCurrentLevel = true;
        }
        else if (Constants.Selected_Level - 1 >= 4)
        {
            if(Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial()
                || Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial2()
                || Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3())
            {
                hasAlreadyPassedTutorialForCurrentLevel = true;
            }
        }

        // Selected_Level - 1 maps levels 1 to 5 onto tutorial steps. Level 1 is the movement
        // tutorial; it also marks the menu tutorial, logs completion twice and zeroes kill points.
        // Level 2 is the first gameplay tutorial, levels 3 and 4 are the next two, and level 5 is
        // squad change. Each flag is written only when it is still unset.
        if(Constants.Selected_Level - 1 == 0 && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayMovementTutorial())
        {
            Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayMovementTutorial(true);
            Sniper3DTutorialPreferenceManager.SetHasBeenThroughMenuTutorial(true);
            killPoints = 0;
            Constants.EventTutorialString+=":TutorialComplete";
            Constants.LogGAEvent (Constants.EventTutorialString);

            Constants.EventTutorialFinish = "TutorialComplete";
            Constants.LogGAEvent(Constants.EventTutorialFinish);
        }
        if(Constants.Selected_Level - 1 == 2 && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial2())
        {
            Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial2(true);
        }
        if(Constants.Selected_Level - 1 == 3 && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3())
        {
            Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial3(true);
        }
        if(Constants.Selected_Level - 1 == 4 && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughSquadChangeTutorial())
        {
            Sniper3DTutorialPreferenceManager.SetHasBeenThroughSquadChangeTutorial(true);
        }
        if(Constants.Selected_Level - 1 == 1 && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
        {
            Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial(true);
        }

        // Replaying a level already finished earns no kill points; a first finish stores it as the
        // latest level instead.
        if (PreferenceManager.GetHasFinishedLevel(Constants.Selected_Level))
        {
            killPoints = 0;
        }
        else
        {
            PreferenceManager.setLatestLevel(Constants.Selected_Level);
        }
        if(Constants.isGameOver)
		{
			// Fail layout: win-only objects off, fail-only objects on, suggestion screen
			// requested.
			foreach (Transform contextComponent in WinContextComponents)
			{
				contextComponent.gameObject.SetActive(false);
			}
			
			foreach (Transform contextComponent in FailContextComponents)
			{
				contextComponent.gameObject.SetActive(true);
			}
			
			Constants.shoulShowSuggestionScreen =true;
			LoseTitle.SetActive(true);
			WinTitle.SetActive(false);
			// Menu and Retry are moved under the failed bottom bar; passing false keeps their
			// local layout instead of their world position.
			MenuButton.transform.SetParent(BottomBarFailed .transform,false);
			RetryButton.transform.SetParent(BottomBarFailed .transform,false);
			
			LeaderBoard.SetActive(false);
			LevelData.SetActive(false);
			
			RetryButton.SetActive(true);
			NextButton.SetActive(false);
			
			// During the end-tutorial window, where the level is at most endTutorialLevel and
			// stored progress is below it, Menu is replaced by an empty placeholder. The win
			// branch applies the same rule.
			if(Constants.Selected_Level <= Constants.endTutorialLevel && PreferenceManager.getEndTutorial() < Constants.endTutorialLevel)
			{
				MenuButton.SetActive(false);
				EmptyObject.SetActive(true);
			}
			else
			{
				MenuButton.SetActive(true);
				EmptyObject.SetActive(false);
			}
			
			reward = cashEarned;
			// XP is 0.5% of cash, truncated: 1000 gives 5 and 150 gives 0. Only this fail branch
			// sets Level_XP here; on a win the existing Constants value is passed on.
			Constants.Level_XP=(int)(reward*0.005f);
		}
		else
		{
            LoseTitle.SetActive(false);
			WinTitle.SetActive(true);
			MenuButton.SetActive(true);
			// Win coins are the stick-man LevelPoint (0 when there is no StickManSpawnManager)
			// plus cashcollected. For example, 30 + 20 adds 50 to the stored coins.
			int kpStickManPoints = 0;
			StickManSpawnManager spawnManager = FindObjectOfType<StickManSpawnManager>();
			if (spawnManager != null) {
				kpStickManPoints = spawnManager.LevelPoint;
				ValuableCoins.text = kpStickManPoints.ToString ();
			} else {
				ValuableCoins.text = string.Empty;
			}
			kpStickManPoints = kpStickManPoints + Constants.cashcollected;
			Coins.text = Constants.cashcollected.ToString ();
			TotalCoins.text = kpStickManPoints.ToString ();
			PreferenceManager.setPlayerCoins(PreferenceManager.getPlayerCoins() + kpStickManPoints);
			int coins = PreferenceManager.getPlayerCoins ();
			// The new coin balance, not this level's gain, is submitted as the leaderboard score.
			SingeltonBase<LeaderBoardManager>.Instance.OnAddScoreToLeaderBorad(coins);
			if (Constants.Selected_Level <= Constants.endTutorialLevel && PreferenceManager.getEndTutorial () < Constants.endTutorialLevel) {
				MenuButton.SetActive (false);
				EmptyObject.SetActive (true);
			} else {
				MenuButton.SetActive (true);
				EmptyObject.SetActive (false);
			}
			
			foreach (Transform contextComponent in WinContextComponents)
			{
				contextComponent.gameObject.SetActive(true);
			}
			
			foreach (Transform contextComponent in FailContextComponents)
			{
				contextComponent.gameObject.SetActive(false);
			}

			Constants.shoulShowSuggestionScreen = false;
			// Only one branch applies. A positive level equal to the stored level number advances
			// it by one, unless it is 31. A negative level bumps the random-level counter. A
			// special hunt advances its own counter the same way, stopping at 11.
			if (PreferenceManager.getLevelNumber() != 31 && Constants.Selected_Level == PreferenceManager.getLevelNumber() && Constants.Selected_Level > 0)
			{
				PreferenceManager.setLevelNumber(Constants.Selected_Level + 1);
			}
			else if (Constants.Selected_Level < 0)
			{
				PreferenceManager.setRandomLevelNumber(PreferenceManager.getRandomLevelNumber() + 1);
			}
			else if (Constants.IsSpecialHunt && PreferenceManager.getSpecialLevelNumber() != 11 && Constants.Special_Selected_Level == PreferenceManager.getSpecialLevelNumber())
			{
				PreferenceManager.setSpecialLevelNumber(PreferenceManager.getSpecialLevelNumber() + 1);
			}
        }
        // On a fail, headshots and total show 0 and kill points are dropped. The cash label still
        // shows the cash, but won is false, so SetValuesToPreference pays none of it.
        if (Constants.isGameOver)
        {
            CashReward.text = 0.ToString();
            HeadShots.text = 0.ToString();
            TotalReward.text = 0.ToString();
            killPoints = 0;
            CashReward.text = (cashEarned).ToString();
            
        }
        else
        {
            CashReward.text = (cashEarned).ToString();
            HeadShots.text = (Constants.HeadShots * 10).ToString();
            // A win adds 10 per headshot: 500 cash with 3 headshots gives 530, and that total is
            // what gets paid.
            cashEarned += Constants.HeadShots * 10;
            TotalReward.text = (cashEarned).ToString();
        }
        // AnimateStats reads these label texts back as numbers after its 2 second wait, so they
        // hold the final values set above.
        StartCoroutine(AnimateStats());

        Constants.AppendIfContainsAndLog(ref Constants.EventTutorialFinish, ":LoadingStart", "TutorialComplete");
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Result", ":Play");
        // won is !isGameOver, so cash is paid only on a win, while XP is added either way.
        SetValuesToPreference(cashEarned,gold,killPoints,Constants.Level_XP,!Constants.isGameOver);
	}

    /// <summary>
    /// Hides the three labels. After 2 s it reveals cash and counts up to it, headshots follow 0.25
    /// s later and the total 0.5 s after that, each counting over 0.2 s. Each label's text must
    /// parse as an integer.
    /// </summary>
    IEnumerator AnimateStats()
    {
        CashReward.gameObject.SetActive(false);
        HeadShots.gameObject.SetActive(false);
        TotalReward.gameObject.SetActive(false);
        yield return new WaitForSeconds(2f);
        CashReward.gameObject.SetActive(true);
        Constants.AnimateText(this, CashReward, 0, Convert.ToInt32(CashReward.text), 0.2f);
        yield return new WaitForSeconds(0.25f);
        HeadShots.gameObject.SetActive(true);
        Constants.AnimateText(this, HeadShots, 0, Convert.ToInt32(HeadShots.text), 0.2f);

        yield return new WaitForSeconds(0.25f);
        yield return new WaitForSeconds(0.25f);
        var total = Convert.ToInt32(TotalReward.text);
        // The total is read first, then zeroed before it is shown, so the final number does not
        // appear before the count starts.
        TotalReward.text = "0";
        TotalReward.gameObject.SetActive(true);
        Constants.AnimateText(this, TotalReward, 0, total, 0.2f);
    }
	
	void SetValuesToPreference(int cashToGive, int goldToGive, int killPointsToGive, int xpToGive, bool won)
	{
        // XP level is compared before and after adding xp; any rise sets ShouldShowLevelUp, which
        // LevelUpScript consumes and clears.
        int rank = PreferenceManager.getXP_LEVEL();
        if (won)
            PreferenceManager.setPlayerCash(PreferenceManager.getPlayerCash() + cashToGive);
        PreferenceManager.addXP(xpToGive);
        if (PreferenceManager.getXP_LEVEL() > rank)
            Constants.ShouldShowLevelUp = true;
        Constants.AppendIfContainsAndLog (ref Constants.EventTutorialFinish,":LoadingEnd","TutorialComplete");
    }
	
	/// <summary>
	/// Moves the bottom area and main screen tweens to their first position and shows the
	/// background that matches the game-over flag.
	/// </summary>
	public void LevelWinFailAnimation()
	{
		BottomArea.MoveToPostion(0,false,0.2f);
		MainScreen.MoveToPostion(0,false,0.6f);

        if (Constants.isGameOver)
        {
            bgscreenFail.SetActive(true);
            bgscreenWin.SetActive(false);
        }
        else
        {
            bgscreenWin.SetActive(true);
            bgscreenFail.SetActive(false);
        }
	}
	
	
	
}
