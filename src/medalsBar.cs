using UnityEngine;

public class medalsBar : FillerBar {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnEnable()
    {
        // The bar is filled from player cash, re-read each time the object is enabled.
        updateBar(PreferenceManager.getPlayerCash());
    }

    void OnDisable()
    {

    }


}
