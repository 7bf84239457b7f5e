/*
 * Tracks level unlocks per episode in PlayerPrefs, under the key episodeNum plus the episode
 * index. Each key holds a count of unlocked levels, not a level number. Adding the episode's
 * LevelToUnlockEpisode turns that count into an overall level, and IdentifyEpisodeNum maps a level
 * back to its episode. Episode ranges and in-app flags come from a Sniper3dEpisodeInfo found in
 * the scene on first use. That lookup is repeated by each method that reads episode data, so any
 * of them can be called first.
 */
using UnityEngine;

public class EpisodeManager : SingeltonBase<EpisodeManager>
{
    //saving behaviour is assymetrical as read is done in terms of episode and write is in terms of level
    private int selectedEpisode;
    private Sniper3dEpisodeInfo EpisodeInfo;
    /// <summary>
    /// Prefix of every PlayerPrefs key. Changing it orphans progress already saved under the old
    /// keys.
    /// </summary>
    public string episodeNum = "Episode_";

    public int getUnlockedLevelsInEpisode(int EpiNum)
    {
        // A missing key reads as 0, so an episode never written to has no unlocked levels.
        return PlayerPrefs.GetInt(getEpisodeName(EpiNum));
    }
    public void unlockAllLevels()
    {
        int num = TotalEpisodes();
        for (int i = 0; i < num;i++ )
        {
            UnlockAllLevelsInEpisode(i);
        }
    }
    public void UnlockAllLevelsInEpisode(int EpiNum)
    {
        // Stores the episode's level count plus one, capped so the overall level stays at 41. With
        // min 20 and 15 levels, max is 35 and 36 is stored as 16. With min 30 and 15 levels, 46 is
        // not below 41, so 11 is stored.
        if ((getMaxLevelofEpisode(EpiNum) + 1) < 41)
        {
            PlayerPrefs.SetInt(getEpisodeName(EpiNum), getMaxLevelofEpisode(EpiNum) + 1 - getMinLevelofEpisode(EpiNum));
        }
        else
        {
            int diff = 41 - getMinLevelofEpisode(EpiNum);
            PlayerPrefs.SetInt(getEpisodeName(EpiNum), diff);
        }
    }
    public void setUnlockLevel(int levelNum, bool setSelected_episode = false)
    {
        // Levels above 41 are clamped before the episode lookup, so they count toward whichever
        // episode holds 41.
        if (levelNum > 41)
        {
            levelNum = 41;
        }
        int EpiNum = IdentifyEpisodeNum(levelNum);
        if (setSelected_episode)
        {
            selectedEpisode = EpiNum;
        }
        int levelCount = levelNum - getMinLevelofEpisode(EpiNum);
        // Only raises the stored count and never lowers it. Level 25 in an episode starting at 20
        // gives 5, which replaces a stored 3 but leaves a stored 8 alone.
        if (getUnlockedLevelsInEpisode(EpiNum) < levelCount)
        {
            PlayerPrefs.SetInt(getEpisodeName(EpiNum), levelCount);
        }
    }
    public void InappPurchased(int EpNum)
    {
        // Hands the purchase to a GameModes in the scene if one exists, and does nothing
        // otherwise.
        GameModes gameModes = MonoBehaviour.FindObjectOfType<GameModes>();
        if (gameModes != null)
        {
            gameModes.CompleteInAppProcess(EpNum);
        }
    }
    public bool checkEpisodeIsInappEpisode(int EpNum)
    {
        if (EpisodeInfo == null)
        {
            EpisodeInfo = MonoBehaviour.FindObjectOfType<Sniper3dEpisodeInfo>();
        }
        return EpisodeInfo._EpisodeData[EpNum].isInAppRequired;
    }
    public void setEpisodeBought(int EpiNum)
    {
        if (EpisodeInfo == null)
        {
            EpisodeInfo = MonoBehaviour.FindObjectOfType<Sniper3dEpisodeInfo>();
        }
        // Changes only the in-memory episode data. Nothing is written to PlayerPrefs here.
        EpisodeInfo._EpisodeData[EpiNum].isInAppRequired = false;
    }
    public void UnlockEpisode(int EpiNum)
    {
        // Sets the count to 1, which overwrites any higher count already stored.
        PlayerPrefs.SetInt(getEpisodeName(EpiNum), 1);
        setEpisodeBought(EpiNum);
    }
    public int getOverAllUnlockedLevel(int EpiNum)
    {
        return getUnlockedLevelsInEpisode(EpiNum) + getMinLevelofEpisode(EpiNum);
    }

    public int getEscapeLevel()
    {
        // Uses selectedEpisode, which stays 0 until SlectedEpisode or setUnlockLevel with its flag
        // sets it.
        return getOverAllUnlockedLevel(selectedEpisode);
    }
    public int getCurrentLevel(int selected_index)
    {
        if (EpisodeInfo == null)
        {
            EpisodeInfo = MonoBehaviour.FindObjectOfType<Sniper3dEpisodeInfo>();
        }
        // The index is an offset from the selected episode's first level: min 20 and index 3 give
        // level 23.
        return getMinLevelofEpisode(selectedEpisode) + selected_index;
    }

    public void SlectedEpisode(int Epinum)
    {
        selectedEpisode = Epinum;
    }
    public int TotalEpisodes()
    {
        if (EpisodeInfo == null)
        {
            EpisodeInfo = MonoBehaviour.FindObjectOfType<Sniper3dEpisodeInfo>();
        }
        return EpisodeInfo._EpisodeData.Length;
    }
    private string getEpisodeName(int epiNum)
    {
        return episodeNum + epiNum.ToString();
    }
    private int getMinLevelofEpisode(int EpiNum)
    {
        if (EpisodeInfo == null)
        {
            EpisodeInfo = MonoBehaviour.FindObjectOfType<Sniper3dEpisodeInfo>();
        }
        return EpisodeInfo._EpisodeData[EpiNum].LevelToUnlockEpisode;
    }
    public int getMaxLevelofEpisode(int EpiNum)
    {
        int maxLevel = 0;
        if (EpisodeInfo == null)
        {
            EpisodeInfo = MonoBehaviour.FindObjectOfType<Sniper3dEpisodeInfo>();
        }
        maxLevel = EpisodeInfo._EpisodeData[EpiNum].LevelToUnlockEpisode;
        // Max is the start level plus the number of levels, which is also the last level of the
        // episode.
        maxLevel += EpisodeInfo._EpisodeData[EpiNum]._LevelData.Length;
        return maxLevel;
    }
    public int IdentifyEpisodeNum(int Level)
    {
        int EpNum = 0;
        int num = TotalEpisodes();
        for (int i = 0; i < num;i++ )
        {
            // An episode holds the levels after its min up to its max. With min 20 and 15 levels,
            // 21 to 35 match. An unmatched level falls back to episode 0.
            if (Level > getMinLevelofEpisode(i) && Level <= getMaxLevelofEpisode(i))
            {
                EpNum = i;
                break;
            }
        }
        return EpNum;
    }
    private bool isInAppPurchased(int EpNum)
    {
        // Only indices 2 and 3 can report a purchase, read from the Constants flags.
        if (2 == EpNum)
            return Constants.episode3;
        else if (3 == EpNum)
            return Constants.episode4;
        else
            return false;
    }



    public void checkWhichEpisodeUnlocked()
    {
        int totalep = SingeltonBase<EpisodeManager>.Instance.TotalEpisodes();
        // For each in-app episode whose purchase flag is set, progress that already exists is kept
        // and only the in-app flag is cleared. Otherwise the episode is opened with one unlocked
        // level.
        for (int episode = 0; episode < totalep; episode++)
        {
            if (SingeltonBase<EpisodeManager>.Instance.checkEpisodeIsInappEpisode(episode) && isInAppPurchased(episode))
            {
                if (SingeltonBase<EpisodeManager>.Instance.getUnlockedLevelsInEpisode(episode) > 0)
                {
                    SingeltonBase<EpisodeManager>.Instance.setEpisodeBought(episode);
                }
                else
                {
                    SingeltonBase<EpisodeManager>.Instance.UnlockEpisode(episode);
                }
            }
        }
    }
}
