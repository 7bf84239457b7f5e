using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Game-wide tags, level ids and the state shared between scripts and scenes. Static fields outlive
/// a scene load, so per-level state is reset by StickManSpawnManager and by reset().
/// </summary>
public static class Constants
{
    public enum GAME_MODE { ESCAPE, RIOT, SURVIVAL, TAKE_TOLL }
    public enum CAMERA_ANGLE { BACK_RIGHT, FORWARD, BACKWARD, LEFT_RIGHT, RIGHT_LEFT }
    public enum Android_Scene { GAMEPLAY, LEVELFAILCOMPLETE }

    // Tags, as the scenes set them. Methods.getPlayer looks up "Player" too.
    public const string TANK3D_TAG_PLAYER = "Player";
    public const string TANK3D_TAG_ENEMY = "Enemy";
    public const string TANK3D_TAG_CIVILIAN = "Civilian";
    public const string TANK3D_TAG_ENEMY_WEAPON = "EnemyWeapon";
    public const string TANK3D_TAG_ESCAPE_CHECKPOINT = "EscapeCheckPoint";
    public const string TANK3D_TAG_File = "File";
    public const string TANK3D_TAG_HAMMER = "Hammer";
    public const string TANK3D_TAG_ROD = "Rod";
    public const string TANK3D_TAG_HAMMER_Prop = "HammerProp";
    public const string TAG_PLAYER_POSITION = "PlayerPosition";
    public const string HammerDoor = "HammerDoor";
    public const string GlassDoor = "GlassDoor";
    public const string playerHand = "PlayerHand";
    public const string playerCentrePoint = "PlayerCentrePoint";
    public const string pandaTag = "Panda";
    public const string flowerTag = "Flower";

    // Level ids. Levels run from 1 to 40; the first tutorialLevels are the tutorials. A level may
    // hold more than one of these.
    public const int tutorialLevels = 3;
    public const int endTutorialLevel = 3;
    public const int MovementTutorial = 1;
    public const int fightTutorialLevel = 2;
    public const int gunTutorial = 3;
    // The gun tutorial's level under the name TutorialScripts reads; one saved flag guards both.
    public const int firingTutorial = gunTutorial;
    public const int superMoveTutorial = 4;
    public const int MagicMoveTutoral = 5;
    public const int pandaLevel = 7;
    public const int pipeTutorialLevel = 8;
    // A level id that TutorialScripts also waits on as a step count, so it is a field.
    public static int fireExtinguisherTutorial = 9;
    public const int bankLevel = 11;
    public const int CarComingLevel = 12;
    public const int donkeyLevel = 13;
    public const int flowerLevel = 14;
    public const int gerbageThrowLevel = 15;
    public const int TorchLevel = 18;
    public const int flameThrowerLevel = 19;
    public const int playerFireLevel = 20;
    public const int MustDieLevel = 8;

    // Selection and scene flow.
    public static int Selected_Level = 1;
    public static int Special_Selected_Level;
    public static bool IsSpecialHunt;
    public static GAME_MODE SelectedGameMode = GAME_MODE.ESCAPE;
    public static CAMERA_ANGLE SelectedCamAngle;
    public static Android_Scene Current_Scene;
    public static int CURRENT_EPISODE;
    public static int xpLevel;
    public static bool isComingFromGameplay;
    public static bool isFromGame;
    public static bool StoreFromMenu;
    public static string LevelType;
    public static bool is_Dev_mode;

    // The selected level's text and rewards (Sniper3DLevelManager).
    public static string MissionTitle, Target, Intel, WinMessage, FailMessage, Level_Message, Objective;
    public static int CashReward;
    public static int Level_XP;
    public static bool CurrentLevelRequiresSniper;
    public static bool ShouldShowLevelUp;

    // Per-level state (StickManSpawnManager).
    public static bool AttackEnabled, GuardKeyLevel, KeyEquipped, ColorChangedVariable, shouldRotateCamera, is_in_snow, startMission;
    public static int totalEnemies, finalroom;
    public static float timeToCompleteLevel;
    public static GameObject key;
    public static string Password;
    public static bool CardEquiped, firsttimedoorunlocked, InDoorCollider, isBasketPic, isContinuePressed, isLevelComplete;
    public static int FileCutRemains;
    public static int enemieskilledinSession;
    public static int lastSurvKilled;

    // Climbing.
    public static bool isWallClimbing, canMoveUp, is_onladderTop, isHangingWithObject, isClimbingDown, is_onladderBase;

    // Weapons.
    public static bool gunEquiped, playerHasGun, isGunStraight, isMagicStaffEquiped, isSuperPressedBtn;
    public static int pickGun;
    public static int superMoveEnemyCount;

    // Tutorials.
    public static int tutorialIncremental;
    public static int ladderPipeIncremental;
    public static int gunFireTutorial;
    public static int gunFireRotateTutorial;
    public static bool isBlackScreenTutorial1, is_tutorialStarted, is_inCart, showTruck, isFire;
    public static int playerDieFromLaserFirstTimeTutorial;

    // Enemies.
    public static int sneakMode;
    public static bool enemySound, isPandaAlive, isAttackStart, is_attacking, ActionTriggered;
    public static int EnemiesInRadius;
    public static int critical_shot_count;
    public static int randum_number_sword;

    // Level pieces.
    public static int NoOfKeys;
    public static bool DoorOpened, gotGift, CanCarCome, CanCarGo, isTimerShown, isBGPlay, startWalking, StandingOnTiles, isUsingOtherComponent;
    public static float prevLerpFac;
    public static bool isInappPurchased;
    // Bought flags of the paid episodes (indices 2 and 3). Only a purchase sets them.
    public static bool episode3, episode4;

    // Result screen.
    public static bool isGameOver, isDeadByBite, hasPlayedWithPromo, retryWithPromoTank, shouldShowPromoWeapon;
    public static bool BeginPressed, isComingFromTutorial, shoulShowSuggestionScreen;
    public static int Total_Dragons, KIll_count_dragons, WingShots, Bullet_Fired, HeadShots;
    public static int cashcollected;

    // Analytics flow strings.
    public static string EventFlowString = "";
    public static string EventFlowString2 = "";
    public static string EventTutorialFinish = "";
    public static string EventTutorialString = "";

    /// <summary>
    /// Clears the level's counters and taken weapons before the next level starts.
    /// </summary>
    public static void reset()
    {
        isGameOver = false;
        cashcollected = 0;
        enemieskilledinSession = 0;
        critical_shot_count = 0;
        superMoveEnemyCount = 0;
        EnemiesInRadius = 0;
        tutorialIncremental = 0;
        pickGun = 0;
        isMagicStaffEquiped = false;
        isSuperPressedBtn = false;
    }

    // The level's cash reward, as its level data gives it.
    public static int getLevelCash()
    {
        return CashReward;
    }

    // Kill points: the enemies killed in this level.
    public static int getLevelKP()
    {
        return enemieskilledinSession;
    }

    // Counts a hit on an enemy; each is worth a bonus on the result screen.
    public static void IsEnemyHit()
    {
        HeadShots++;
    }

    public static string Return_Game_Mode()
    {
        return SelectedGameMode.ToString();
    }

    public static void LogGAEvent(string eventName)
    {
        SingeltonBase<GAManager>.Instance.LogDesignEvent(eventName);
    }

    public static void ReportEventFlowString()
    {
        LogGAEvent(EventFlowString);
    }

    /// <summary>
    /// Appends to the flow string and logs it, only when the flow already contains mustContain.
    /// </summary>
    public static void AppendIfContainsAndLog(ref string target, string append, string mustContain)
    {
        if (target != null && target.Contains(mustContain))
        {
            target += append;
            LogGAEvent(target);
        }
    }

    public static void AnimateText(MonoBehaviour host, Text txt, int from, int to, float time)
    {
        host.StartCoroutine(AnimateTextCoroutine(txt, from, to, time));
    }

    static IEnumerator AnimateTextCoroutine(Text txt, float from, float to, float time)
    {
        float speed = (to - from) / time;
        while (speed > 0 ? from < to : from > to)
        {
            from += speed * Time.deltaTime;
            yield return null;
            txt.text = ((int)from).ToString();
        }
        txt.text = ((int)to).ToString();
    }

    /// <summary>
    /// Breaks the text into lines of at most lineLength characters, between words.
    /// </summary>
    public static string ResolveTextSize(string text, int lineLength)
    {
        string result = "";
        int length = 0;
        foreach (string word in text.Split(' '))
        {
            if (length > 0 && length + 1 + word.Length > lineLength)
            {
                result += "\n";
                length = 0;
            }
            else if (length > 0)
            {
                result += " ";
                length++;
            }
            result += word;
            length += word.Length;
        }
        return result;
    }

    public static int getPlayerCoins()
    {
        return PreferenceManager.getPlayerCoins();
    }

    public static void incrementPlayerCoins(int coins)
    {
        PreferenceManager.setPlayerCoins(PreferenceManager.getPlayerCoins() + coins);
    }

    public static int getPlayerCash()
    {
        return PreferenceManager.getPlayerCash();
    }
}
