using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The episode screen. EpisodeButtons[i] opens episode index i; it can be pressed once the saved
/// escape level has passed the episode's LevelToUnlockEpisode, or the episode has unlocked levels,
/// and never while the episode still needs to be bought.
/// </summary>
public class GameModes : MonoBehaviour
{
    public Button[] EpisodeButtons;

    public void setEpisodeStates()
    {
        EpisodeManager episodes = SingeltonBase<EpisodeManager>.Instance;
        Sniper3dEpisodeInfo info = FindObjectOfType<Sniper3dEpisodeInfo>();
        int escapeLevel = PreferenceManager.getEscapeLevel();
        for (int i = 0; i < EpisodeButtons.Length; i++)
        {
            bool reached = escapeLevel > info._EpisodeData[i].LevelToUnlockEpisode || episodes.getUnlockedLevelsInEpisode(i) > 0;
            EpisodeButtons[i].interactable = reached && !episodes.checkEpisodeIsInappEpisode(i);
        }
    }

    /// <summary>
    /// Unlocks a bought episode. Saved progress is kept: UnlockEpisode would reset it to 1.
    /// </summary>
    public void CompleteInAppProcess(int episode)
    {
        EpisodeManager episodes = SingeltonBase<EpisodeManager>.Instance;
        if (episodes.getUnlockedLevelsInEpisode(episode) > 0)
        {
            episodes.setEpisodeBought(episode);
        }
        else
        {
            episodes.UnlockEpisode(episode);
        }
        setEpisodeStates();
    }
}
