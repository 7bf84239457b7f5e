using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;


public class UserData
{
    public string name;
    public int score;
    public int rank;
    public string id;
}

/// <summary>
/// Persists across scenes; signs in to Google Play Games and loads the top scores plus the local
/// player's entry for display.
/// </summary>
public class LeaderBoardManager : SingeltonBase<LeaderBoardManager> {
	
	/// <summary>
	/// Number of top entries requested from LoadScores.
	/// </summary>
	public int top_numbers=5;
	List<UserData> users;
	UserData player;
	string[] userIds;
	public bool isLeaderBoardReady=false;
	private bool isPlayerLoaded=false;
	private static System.Action<bool> afd;
    /// <summary>
    /// Must be replaced with a real leaderboard ID before scores can be reported or loaded.
    /// </summary>
    public string leaderboard = "YOUR_LEADERBOARD_ID";

    // Use this for initialization
    void Start () {

		Debug.Log("LB Leaderboardmanger Started");
		users=new List<UserData>();
		player=new UserData();
		Debug.Log("LB Into android group");	
		PlayGamesPlatform.DebugLogEnabled =true;
		// Activate makes PlayGamesPlatform the Social.Active platform, which OnShowLeaderBoard
		// casts to.
		PlayGamesPlatform.Activate();

        DontDestroyOnLoad(gameObject);
        Invoke ("LoginLeaderBoard",1f);//NOTE: need to give time to login as PlayGamesPlatform class have some static function that need time to login.
	}

	//Need this method for friends otherwise score will not update as it was for other UserIDs
	public void OnAddScoreToLeaderBorad(long score){
        // When not signed in, the score is dropped silently and not queued for later.
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(score, leaderboard, (bool success) =>
            {
                if (success)
                {
                    Debug.Log("LB Update Score Success: " + score);
                }
                else
                {
                    Debug.Log("LB Update Score Fail");
                }
            });
        }
        else
        {
            
        }
	}

	
	public void OnShowLeaderBoard(){
		
		Debug.Log("LB Call to leaderboard");
        ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);

	}

	//To get the names of all the users against the userIDs
	void getUserNames(){
        // One extra slot so the local player's id goes last, after every top user's id.
        userIds = new string[users.Count + 1];
        for (int i = 0; i < userIds.Length - 1; i++) { //coping the ids of all users except player
            userIds[i] = users[i].id;
        }
        userIds[userIds.Length - 1] = player.id;//adding player id at end

        PlayGamesPlatform.Instance.LoadUsers(userIds, (IUserProfile[] uProfiles) =>
        {
            // An empty result leaves isLeaderBoardReady false, so callers keep waiting.
            if (uProfiles.Length > 0)// Got the names!
            {
                for (int i = 0; i < uProfiles.Length; i++)
                {
                    // If the player is also in the top list, both player.name and that user's row
                    // get the name.
                    if (uProfiles[i].id == player.id)
                    {//if name found of player then assigning in the data
                        player.name = uProfiles[i].userName;
                    }
                    for (int j = 0; j < users.Count; j++)
                    {//looping to find the user against the ID 
                        if (users[j].id == uProfiles[i].id)
                        {
                            users[j].name = uProfiles[i].userName;
                        }
                    }
                }
                // Set only once the names have come back, so anything reading users before this
                // sees empty names.
                isLeaderBoardReady = true;//complete leaderboard is ready
            }
            else
            {
                Debug.Log("LB no user profiles found");
            }
        });
	}

	//To get the top rank.
	public void TopScores(){
        StartCoroutine(TopScores_fn());
	}

    IEnumerator TopScores_fn()
    {//To call the social class after waiting few secs as it is in some other scene.
        yield return new WaitForSeconds(1f);
        // Cleared before the async load so old rows are not kept beside new ones; rows are added
        // back only inside the callback.
        users.Clear();
        // Without sign-in nothing is loaded and isLeaderBoardReady stays false.
        if (Social.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.LoadScores(leaderboard, LeaderboardStart.TopScores, top_numbers, LeaderboardCollection.Public,
                LeaderboardTimeSpan.AllTime, (LeaderboardScoreData data) =>
            {
                if (data.Valid)
                {
                    for (int i = 0; i < data.Scores.Length; i++)
                    {
                        UserData newUser = new UserData();

                        newUser.name = string.Empty;
                        newUser.rank = data.Scores[i].rank;
                        // The long score value is cast to int, so values past int range wrap.
                        newUser.score = (int)data.Scores[i].value;
                        newUser.id = data.Scores[i].userID;

                        users.Add(newUser);
                    }
                     player.score = (int)data.PlayerScore.value;
                    player.rank = data.PlayerScore.rank;
                    player.id = data.PlayerScore.userID;

                    // Names are requested only after ids are collected; a second async step.
                    getUserNames();

                }
                else
                {
                    Debug.Log("data invalid in leaderboard");
                }
            });
        }
    }

	/// <summary>
	/// Pushes each top user then the player row into the LevelWinFail HUD; call after
	/// isLeaderBoardReady is true.
	/// </summary>
	public void assignData(){
		LevelWinFail hud=FindObjectOfType<LevelWinFail>();
		if(hud!=null){
			for(int i=0;i<users.Count;i++){
				hud.setUserData(users[i].rank,users[i].name,users[i].score);
			}
		}else{
			
		}
		getPlayerScoreFromID ();
		
	}

	void getPlayerScoreFromID(){
		LevelWinFail hud=FindObjectOfType<LevelWinFail>();
		if(hud!=null){
			
			hud.setPlayerDataInRow(player.rank,player.name,player.score);
		}else{
			
			Debug.Log("LB No Hudscript found Player");
		}
		
	}
	public void GetPlayerScore(){
		// Both flags are cleared so the screen waits for this new load.
		isLeaderBoardReady=false;
		isPlayerLoaded=false;
		// Overwritten by the PlayerScore id once LoadScores returns.
		player.id = "1245585"; //dummy player id so that it forces leaderboard to update and call top scores
		TopScores();
	}
	
	/// <summary>
	/// Runs 1 second after Start; score reports made before sign-in finishes are skipped.
	/// </summary>
	private void LoginLeaderBoard(){
		
		Debug.Log("LB Login Call");
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                Debug.Log("LB Login Sucess");
            }
            else
            {
                Debug.Log("LB Login failed");
            }
        });

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
