using UnityEngine;

/// <summary>
/// Shows weapon buttons when the stored escape level reaches each unlock level; the movement
/// tutorial's level never unlocks anything.
/// </summary>
public class enableCombo : MonoBehaviour {
	public GameObject ComboButton,FireExtingusherButton,HammerButton;
	public int comboLevel,FireExtingusherLevel,HammerLevel;
	public AttackAnimationEventReciever attack_event;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void EnableCombo(){
		// Checks run in order, so once the hammer is unlocked it replaces the extinguisher. Its
		// button stays visible.
		if(PreferenceManager.getEscapeLevel()>=FireExtingusherLevel && Constants.Selected_Level != Constants.MovementTutorial)
		{
			FireExtingusherButton.SetActive(true);
			attack_event.FireExtingusher.SetActive(true);
		}
		if(PreferenceManager.getEscapeLevel()>=HammerLevel && Constants.Selected_Level != Constants.MovementTutorial)
		{
			HammerButton.SetActive(true);
			attack_event.FireExtingusher.SetActive(false);
			attack_event.Hammer.SetActive(true);
		}
		// The combo unlock condition has no effect.
		if(PreferenceManager.getEscapeLevel()>=comboLevel && Constants.Selected_Level != Constants.MovementTutorial)
		{
		}
	}
}
