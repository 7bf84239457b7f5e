/*
 * Button handler that starts the selected level: it spends energy, sets gameplay scene and escape
 * mode in Constants, takes the scene name from SceneSpawnManager as the switch target, and loads
 * LoadingScene.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelPlayScript: MonoBehaviour {

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	    
	}
	
	public void OnLevelPlay()
	{
        EnergyManager.UseEnergy();
		SwitchScreenScript.Target="Level"+ Constants.Selected_Level;
		Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
        Constants.SelectedGameMode = Constants.GAME_MODE.ESCAPE;
       
            SwitchScreenScript.Target = FindObjectOfType<SceneSpawnManager>().getSceneName(Constants.Selected_Level);
        Application.LoadLevel("LoadingScene");
    }
}
