/*
 * Shows one level button of the level-select panel. The level manager calls SetWindow with an
 * episode and an index into its levels. SetWindow fills the texts and gives the button one of
 * three states: locked, open or selected. A selected level that matches the saved escape level
 * also gets its markers and moves under the menu's current-level anchor. A click turns LevelID
 * back into a level number in Constants.Selected_Level and, for ordinary levels, hands control to
 * the level manager.
 */
using UnityEngine.UI;
using UnityEngine;

public class Sniper3DLevelWindow : MonoBehaviour
{
    public enum LevelType { Lvl, TrainingLevel, Survival };

    public GameObject Day, LevelImage, spider;
    public Image LevelBtnImage;
    public Button Levelbutton;
    public Sprite selected_sprite;

    public LevelType selectedLevelType = LevelType.Lvl;

    public Text CashReward;
    public Text EnergyRequired;
    public Text LevelMessage;
    public Text LevelTitle;
    public Text LevelNumber;
    public GameObject girl;
    public int LevelID;
    public bool IsActive;
    public bool IsSelected;
    public Button _LevelButton;

    void Start()
    {
    }

    void Update()
    {
    }


    public void SetWindow(Sniper3DLevelInfo levelInfo, int levelIndex, int episodeNum)
    {
        // LevelID is counted across episodes: with LevelToUnlockEpisode 10, index 0 gets LevelID
        // 10 while its label reads 1.
        LevelID = levelInfo.LevelToUnlockEpisode + levelIndex;
        LevelNumber.text = (levelIndex + 1).ToString();
        episodeNum = episodeNum * 10;
        // Each of these texts is optional and skipped when unassigned. LevelNumber and
        // _LevelButton have no such check and must be set.
        if (CashReward)
        {
            CashReward.text = levelInfo._LevelData[levelIndex].CashCost.ToString();
        }
        if (EnergyRequired)
        {
            EnergyRequired.text = levelInfo._LevelData[levelIndex].EnergyCost.ToString();
        }
        if (LevelMessage)
        {
            LevelMessage.text = levelInfo._LevelData[levelIndex].Message1;
        }
        if (LevelTitle)
        {
            LevelTitle.text = levelInfo._LevelData[levelIndex].Title;
        }

        if (levelInfo._LevelData[levelIndex].IsLocked == true)
        {
            _LevelButton.interactable = false;
            IsActive = false;
            IsSelected = false;
            Color DisabledTextColor = new Color(172f / 255f, 172f / 255f, 172 / 255f, 1f);
            LevelNumber.color = DisabledTextColor;
            LevelNumber.enabled = false;
        }
        else if (levelInfo._LevelData[levelIndex].IsSelected == false)
        {
            _LevelButton.interactable = true;
            IsActive = true;
            IsSelected = false;
        }

        else if (levelInfo._LevelData[levelIndex].IsSelected == true)
        {
            // LevelID + 1 is the level number, so this matches only the level the player has
            // reached. Assigning parent keeps the world position, the same as SetParent with
            // worldPositionStays true.
            if (LevelID + 1 == PreferenceManager.getEscapeLevel())
            {
                spider.SetActive(true);

                gameObject.transform.parent = SingeltonBase<MainMenuManager>.Instance.currentLevelPosition.transform;
            }

            _LevelButton.Select();
            _LevelButton.interactable = true;
            IsActive = true;
            IsSelected = true;
            Color ActiveTextColor = new Color(149f / 255f, 208f / 255f, 63f / 255f, 1f);
            LevelNumber.color = ActiveTextColor;	//0x95D03F //149,208,63
            LevelNumber.enabled = false;
            // The girl marker uses the same current-level test as the spider, so it stays hidden
            // for a selected level that is not the current one.
            girl.SetActive(LevelID + 1 == PreferenceManager.getEscapeLevel());

            Outline outline = _LevelButton.GetComponent<Outline>();
            if (outline != null)
            {
                outline.effectColor = Color.white;
            }
        }
    }

    public void OnLevelWindowClicked()
    {

        if (SoundManager.GetInstance() != null)
        {
            SoundManager.GetInstance().Play(SoundManager.Sound.ButtonPress);
        }

        // Converts back to the 1-based level number the manager expects: LevelID 12 stores 13.
        Constants.Selected_Level = LevelID + 1;
        Constants.LevelType = selectedLevelType.ToString();

        // Only Lvl windows reach the manager; other types only record their type in
        // Constants.LevelType. FindObjectOfType returns the first active manager it finds.
        if (selectedLevelType.ToString() == LevelType.Lvl.ToString())
        {
            Constants.LevelType = LevelType.Lvl.ToString();
            Sniper3DLevelManager levelManager = FindObjectOfType<Sniper3DLevelManager>();
            levelManager.OnLevelWindowClicked();
            SingeltonBase<MainMenuManager>.Instance.playClickSound();
        }
    }
}
