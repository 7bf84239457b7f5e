/*
 * Wraps PlayerPrefs with typed getters and setters, one key per value, and caches nothing, so
 * every call reads or writes the store directly. Getters given no default return 0 for a key never
 * written, while the escape, riot and special level numbers default to 1 and sound defaults to on.
 * Tutorial progress is derived from the escape level rather than stored, and the rank comes from
 * one running XP total that getXP_LEVEL splits into ranks.
 */
using UnityEngine;

/// <summary>
/// Saved progress, each value under its own PlayerPrefs key. The escape level is the highest level
/// the player may play; the levels before it are done, the tutorials first among them.
/// </summary>
public static class PreferenceManager
{
    /// <summary>
    /// These key strings identify the saved data: renaming one leaves any value already stored
    /// under the old name unread.
    /// </summary>
    const string ESCAPE_LEVEL = "EscapeLevel";
    const string XP = "XP";

    public static int getEscapeLevel()
    {
        // Defaults to 1 so a fresh install may play level 1; every level below the returned value
        // counts as done.
        return PlayerPrefs.GetInt(ESCAPE_LEVEL, 1);
    }

    public static int getLevelNumber()
    {
        // The same value as getEscapeLevel under another name; setLevelNumber writes the key both
        // of them read.
        return getEscapeLevel();
    }

    public static void setLevelNumber(int level)
    {
        PlayerPrefs.SetInt(ESCAPE_LEVEL, level);
    }

    public static int getRiotLevel()
    {
        return PlayerPrefs.GetInt("RiotLevel", 1);
    }

    // 1 when the star is earned for the level, else 0.
    public static int getLevelStars(int level, int star)
    {
        // The key is built by concatenation, so level 3, star 2 reads "Level3Star2".
        return PlayerPrefs.GetInt("Level" + level + "Star" + star);
    }

    // Tutorial levels passed so far: the levels done, up to the last tutorial.
    public static int getEndTutorial()
    {
        // If Constants.endTutorialLevel were 3, escape level 1 gives 0, escape level 3 gives 2,
        // and escape level 10 gives min(9, 3) = 3.
        return Mathf.Min(getEscapeLevel() - 1, Constants.endTutorialLevel);
    }

    public static bool getGameTutorialShowin()
    {
        // Because getEndTutorial is capped at endTutorialLevel, this is true only once the escape
        // level reaches endTutorialLevel + 1.
        return getEndTutorial() >= Constants.endTutorialLevel;
    }

    public static int getLatestLevel()
    {
        return PlayerPrefs.GetInt("LatestLevel");
    }

    public static void setLatestLevel(int level)
    {
        PlayerPrefs.SetInt("LatestLevel", level);
    }

    public static bool GetHasFinishedLevel(int level)
    {
        // An unset LatestLevel reads 0, so before any value is saved only levels 0 and below count
        // as finished.
        return level <= getLatestLevel();
    }

    public static int getRandomLevelNumber()
    {
        return PlayerPrefs.GetInt("RandomLevelNumber");
    }

    public static void setRandomLevelNumber(int number)
    {
        PlayerPrefs.SetInt("RandomLevelNumber", number);
    }

    public static int getSpecialLevelNumber()
    {
        return PlayerPrefs.GetInt("SpecialLevelNumber", 1);
    }

    public static void setSpecialLevelNumber(int number)
    {
        PlayerPrefs.SetInt("SpecialLevelNumber", number);
    }

    public static int getHuntsNumber()
    {
        return PlayerPrefs.GetInt("HuntsNumber");
    }

    public static void setHuntsNumber(int number)
    {
        PlayerPrefs.SetInt("HuntsNumber", number);
    }

    public static int getXP_LEVEL()
    {
        int minXP = 0, maxXP = 0;
        // The ref outputs are thrown away; only the rank is returned.
        return getXP_LEVEL(ref minXP, ref maxXP);
    }

    /// <summary>
    /// The rank reached with the saved XP. Rank n takes n * 100 XP to pass; minXP is the XP gained
    /// in the current rank and maxXP what the rank takes.
    /// </summary>
    public static int getXP_LEVEL(ref int minXP, ref int maxXP)
    {
        int xp = PlayerPrefs.GetInt(XP);
        int rank = 1;
        // For example, 350 XP passes rank 1 (100, leaving 250) and rank 2 (200, leaving 50), then
        // stops because 50 < 300, giving rank 3 with minXP 50 and maxXP 300. A total below 100,
        // including a negative one, stays at rank 1.
        while (xp >= rank * 100)
        {
            xp -= rank * 100;
            rank++;
        }
        minXP = xp;
        maxXP = rank * 100;
        return rank;
    }

    public static void addXP(int xp)
    {
        // Adds to the stored total; a negative argument lowers it.
        PlayerPrefs.SetInt(XP, PlayerPrefs.GetInt(XP) + xp);
    }

    public static int getPlayerCoins()
    {
        return PlayerPrefs.GetInt("PlayerCoins");
    }

    public static void setPlayerCoins(int coins)
    {
        PlayerPrefs.SetInt("PlayerCoins", coins);
    }

    public static int getPlayerCash()
    {
        return PlayerPrefs.GetInt("PlayerCash");
    }

    public static void setPlayerCash(int cash)
    {
        PlayerPrefs.SetInt("PlayerCash", cash);
    }

    public static bool HasRatedUs
    {
        // Only a stored value of exactly 1 counts as rated; an unset key reads 0 and gives false.
        get { return PlayerPrefs.GetInt("RatedUs") == 1; }
    }

    public static bool getSoundStatus()
    {
        // An unset key reads the default 1, so sound is on until setSoundStatus(false) stores 0.
        return PlayerPrefs.GetInt("Sound", 1) == 1;
    }

    public static void setSoundStatus(bool on)
    {
        PlayerPrefs.SetInt("Sound", on ? 1 : 0);
    }

    public static void SetCineMaticHasPlayed()
    {
        PlayerPrefs.SetInt("CinematicPlayed", 1);
    }

    public static bool GetCineMaticHasPlayed()
    {
        // Reads false until SetCineMaticHasPlayed has stored 1.
        return PlayerPrefs.GetInt("CinematicPlayed") == 1;
    }

    // Tutorial flags: 1 once the tutorial has been seen.
    public static int getMovementtutorial() { return PlayerPrefs.GetInt("MovementTutorial"); }
    /// <summary>
    /// Every setter below writes only 1, and no method in this class resets a flag to 0, so a flag
    /// stays set until its key is deleted.
    /// </summary>
    public static void setMovementtutorial() { PlayerPrefs.SetInt("MovementTutorial", 1); }
    public static int getcarttutorial() { return PlayerPrefs.GetInt("CartTutorial"); }
    public static void setcarttutorial() { PlayerPrefs.SetInt("CartTutorial", 1); }
    public static int getFighttutorial() { return PlayerPrefs.GetInt("FightTutorial"); }
    public static void setfighttutorial() { PlayerPrefs.SetInt("FightTutorial", 1); }
    public static void SetFireExtinguisherTutorial() { PlayerPrefs.SetInt("FireExtinguisherTutorial", 1); }
    public static int GetGunFireTutorial() { return PlayerPrefs.GetInt("GunFireTutorial"); }
    public static void SetGunFireTutorial() { PlayerPrefs.SetInt("GunFireTutorial", 1); }
    public static void SetGunRotateTutorial() { PlayerPrefs.SetInt("GunRotateTutorial", 1); }
    public static void SetPlayerHasFlameThrower() { PlayerPrefs.SetInt("PlayerHasFlameThrower", 1); }
    public static void setClimbTutorial() { PlayerPrefs.SetInt("ClimbTutorial", 1); }
    public static void setHuntTutorial() { PlayerPrefs.SetInt("HuntTutorial", 1); }
    public static int getSuperMovetutorial() { return PlayerPrefs.GetInt("SuperMoveTutorial"); }
    public static void setSuperMoveTutorial() { PlayerPrefs.SetInt("SuperMoveTutorial", 1); }
    public static int getMagicMovetutorial() { return PlayerPrefs.GetInt("MagicMoveTutorial"); }
    public static void setMagicMovetutorial() { PlayerPrefs.SetInt("MagicMoveTutorial", 1); }
    public static int GetPandaTutorial() { return PlayerPrefs.GetInt("PandaTutorial"); }
    public static void SetPandaTutorial() { PlayerPrefs.SetInt("PandaTutorial", 1); }
    public static int getMustDie() { return PlayerPrefs.GetInt("MustDie"); }
    public static void setMustDie() { PlayerPrefs.SetInt("MustDie", 1); }
}
