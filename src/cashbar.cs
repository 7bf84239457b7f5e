using UnityEngine;

/// <summary>
/// Coin bar that refreshes from stored coins each time it is enabled.
/// </summary>
public class cashbar : FillerBar {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void OnEnable()
	{
		// Read in OnEnable, so the value is current only as of the last time the bar was shown.
		updateBar(PreferenceManager.getPlayerCoins());
	}

	private void OnDisable()
	{
	}
}
