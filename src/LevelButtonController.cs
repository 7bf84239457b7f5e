/*
 * Shows one level button as locked, unlocked or selected from progress saved in PreferenceManager,
 * reading escape or riot progress according to isEscapeLevel, and starts that level when played.
 */
using UnityEngine;

public class LevelButtonController : MonoBehaviour {
	
	public GameObject[] Active_Stars;
	
	public GameObject activeState;
	public GameObject lockedState;
	
	public int level = 1;
	private LevelButtonsInitializer initHandler;
	public TextMesh missionNoTxt;
	public bool isEscapeLevel;
	public MainMenu menu;
	/// <summary>
	/// Shared by every button. It holds the highest unlocked button's object name parsed as an int
	/// and only ever rises. Object names must be integers, or int.Parse throws.
	/// </summary>
	public static int MaxUnlockedLevel = 1;

	public GameObject SelectedState;
	void Start () {
		refreshLevel();
	}
	
	public void refreshLevel(){
		
		if(isEscapeLevel)
		{
			if(PreferenceManager.getEscapeLevel() >= level)
			{
				activeState.SetActive(true);
				lockedState.SetActive(false);
				
				// Sums the three star slots; Active_Stars needs at least that many entries. For
				// example, 3 + 2 + 1 enables the first 6.
				int numberOfStar = PreferenceManager.getLevelStars(level, 1) + PreferenceManager.getLevelStars(level, 2) + PreferenceManager.getLevelStars(level, 3);
				
				for(int i = 0; i < numberOfStar ; i++)
				{
					Active_Stars[i].SetActive(true);
				}
				
				// The current escape level shows the selected look in place of the active one.
				if(PreferenceManager.getEscapeLevel() == level)
				{
					activeState.SetActive(false);
					SelectedState.SetActive(true);
				}
				
				if(int.Parse(this.gameObject.name) > MaxUnlockedLevel)
					MaxUnlockedLevel = int.Parse(this.gameObject.name);
			}
			else{
				activeState.SetActive(false);
				lockedState.SetActive(true);
			}
		}
		else
		{
			if(PreferenceManager.getRiotLevel() >= level)
			{
				activeState.SetActive(true);
				lockedState.SetActive(false);
				if(int.Parse(this.gameObject.name) > MaxUnlockedLevel)
					MaxUnlockedLevel = int.Parse(this.gameObject.name);
			}
			else{
				activeState.SetActive(false);
				lockedState.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Selected_Level is set before the scene loads so gameplay can read which level was picked.
	/// </summary>
	void OnPlayPressed(){
		
		Constants.Selected_Level = level;
		menu.loadGameplayScene();
		
	}
	
}
