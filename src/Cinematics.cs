/*
 * Moves from the cinematic into play. Start schedules loadGamePlayScene after starttime, and the
 * player touching this trigger schedules it again. Loading logs an analytics event and sets escape
 * mode and the saved level. Only with sceneSwitch set does it load "Menu" with GAMEPLAY as the
 * current scene.
 */
using UnityEngine;

public class Cinematics : MonoBehaviour
{
	public float starttime;

	public bool sceneSwitch;

	private void Start()
	{
		base.Invoke("loadGamePlayScene", starttime);
	}

	private void Update()
	{
	}

	private void OnTriggerEnter(Collider other)
	{
		Debug.Log("Trigger");
		if (other.CompareTag(Constants.TANK3D_TAG_PLAYER))
		{
			Debug.Log("Boat");
			base.Invoke("loadGamePlayScene", starttime);
		}
	}

	public void loadGamePlayScene()
	{
		// The event name is built before Selected_Level is overwritten, so it reports the level
		// that was selected before.
		GAManager.Instance.LogDesignEvent("SplashStartCineMatics" + Constants.Return_Game_Mode() + "Mission" + Constants.Selected_Level);
		Constants.SelectedGameMode = Constants.GAME_MODE.ESCAPE;
		Constants.Selected_Level = PreferenceManager.getEscapeLevel();
		if (sceneSwitch)
		{
			Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
			Application.LoadLevel("Menu");
			PreferenceManager.SetCineMaticHasPlayed();
		}
	}
}
