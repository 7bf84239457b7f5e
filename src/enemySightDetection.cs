using UnityEngine;

/// <summary>
/// Forwards player sightings to the patrol, logging instead of throwing.
/// </summary>
public class enemySightDetection : MonoBehaviour {

	public EnemyPetrol petrol;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
        void OnTriggerEnter(Collider other) {
		// Any exception from the patrol is logged and swallowed.
		try
		{
		if(other.gameObject.CompareTag(Constants.TANK3D_TAG_PLAYER))
		{
			petrol.CallOnTriggerEnter(other);
		}
	}
	catch(System.Exception e)
	{
		UnityEngine.Debug.Log(e);
	}
	}
}
