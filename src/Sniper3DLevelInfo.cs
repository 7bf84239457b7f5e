/*
 * One episode: its level entries and LevelToUnlockEpisode, the number added to a level's index to
 * form its LevelID.
 */
using UnityEngine;

[System.Serializable]
public class Sniper3DLevelInfo
{
    public string EpisodeName;
    public Sniper3DLevelData[] _LevelData;
    public int LevelToUnlockEpisode = 10;
    public bool isInAppRequired = false;
    public int previousLinkedEpisode = 0;
}
