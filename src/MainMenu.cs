using UnityEngine;

/// <summary>
/// Starts the level in Constants.Selected_Level from a level button, as the other menu paths do:
/// one energy is spent, or the energy panel opens when there is none.
/// </summary>
public class MainMenu : MonoBehaviour
{
    public void loadGameplayScene()
    {
        if (!EnergyManager.HasEnoughEnergyToPlay())
        {
            SingeltonBase<MainMenuManager>.Instance.OnEnergyPressed();
            return;
        }
        EnergyManager.UseEnergy();
        Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
        Constants.SelectedGameMode = Constants.GAME_MODE.ESCAPE;
        SwitchScreenScript.Target = FindObjectOfType<SceneSpawnManager>().getSceneName(Constants.Selected_Level);
        Application.LoadLevel("LoadingScene");
    }
}
