using UnityEngine;

/// <summary>
/// Clears the shared startWalking flag when the player's centre point enters.
/// </summary>
public class detectPlayer : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	    void OnTriggerEnter(Collider other) {

		// Tag and flag are both required, so the flag is cleared only once per true period.
		if(other.CompareTag(Constants.playerCentrePoint) && Constants.startWalking)
		{
			Constants.startWalking=false;	
		}
	}
}
