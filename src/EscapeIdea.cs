using UnityEngine;

public class EscapeIdea : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Level 3 is the only level that keeps this object.
		if (Constants.Selected_Level != 3) { //NOTE:: only active in casino that's why we are writing here hard coded value
			this.gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
