using UnityEngine;

/// <summary>
/// Keeps this object only in the level whose number matches levelToEscape; every other level
/// deactivates it at start.
/// </summary>
public class EnableLevelEscape : MonoBehaviour {

	public int levelToEscape;
	// Use this for initialization
	void Start () {

		if (Constants.Selected_Level != levelToEscape) {
			gameObject.SetActive (false);
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
