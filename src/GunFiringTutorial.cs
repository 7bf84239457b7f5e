using UnityEngine;

public class GunFiringTutorial : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.CompareTag(Constants.TANK3D_TAG_PLAYER)) {
			// Set to 1 when the player enters this trigger. Nothing here resets it.
			Constants.gunFireTutorial = 1; 	
		}
	}
}
