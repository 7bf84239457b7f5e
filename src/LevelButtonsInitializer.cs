/*
 * Refreshes every level button on start and shows one chapter of ten buttons at a time, chosen by
 * array index.
 */
using UnityEngine;
using System.Collections;

public class LevelButtonsInitializer : MonoBehaviour {
	
	int selectedLevel ;
	public LevelButtonController[] levels;
	
	public bool isEscapeLevel;

	
	void Start () {
		refreshLevels();
	}
	
	public void refreshLevels(){
		foreach(LevelButtonController item in levels){
			
			item.refreshLevel();
		}
	}
	
	
	/// <summary>
	/// After one second, if escape progress is 10 or less, shows the first ten buttons one at a
	/// time, 0.2 seconds apart, and hides the rest; otherwise it changes nothing.
	/// </summary>
	IEnumerator Call_1_Wait ()
	{ 
		yield return new WaitForSeconds (1); 

		
		int CurrentLevel = PreferenceManager.getEscapeLevel();
		
		if(CurrentLevel <= 10)
		{
			
			for(int i = 0 ; i < levels.Length ; i ++ )
			{
				if(i < 10)
				{
					levels[i].gameObject.SetActive(true);
					yield return new WaitForSeconds (0.2f); 
				}
				else
				{
					levels[i].gameObject.SetActive(false);
				}
				
			}
		}
		
	}
	
	/// <summary>
	/// Chapter 1 shows indices 0 to 9, Chapter 2 shows 10 to 19 and Chapter 3 shows 20 to 29. Any
	/// button at index 30 or above is hidden by all three.
	/// </summary>
	public void Chapter1Call()
	{
		for(int i = 0 ; i < levels.Length ; i ++ )
		{
			if(i < 10)
			{
				levels[i].gameObject.SetActive(true);
			}
			else
			{
				levels[i].gameObject.SetActive(false);
			}
			
		}
	}
	
	public void Chapter2Call()
	{
		for(int i = 0 ; i < levels.Length ; i ++ )
		{
			if(i >= 10 && i < 20)
			{
				levels[i].gameObject.SetActive(true);
			}
			else
			{
				levels[i].gameObject.SetActive(false);
			}
			
		}
	}
	
	public void Chapter3Call()
	{
		for(int i = 0 ; i < levels.Length ; i ++ )
		{
			if(i >= 20 && i < 30)
			{
				levels[i].gameObject.SetActive(true);
			}
			else
			{
				levels[i].gameObject.SetActive(false);
			}
			
		}
	}
}
