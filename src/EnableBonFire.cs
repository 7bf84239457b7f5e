using UnityEngine;

public class EnableBonFire : MonoBehaviour {

	public GameObject fire;
	public int targetLevel;
	// Use this for initialization
	void Start () {
		// This only turns the fire on. Other levels keep its scene state.
		if(Constants.Selected_Level == targetLevel)
		{
			fire.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
