using UnityEngine;

public class CameraSwitchingOnHintCollect : MonoBehaviour {

	public int CameraType;

	private bool onlyOnce = true;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == Constants.TANK3D_TAG_PLAYER)
		{
			
			  // Every player entry schedules another switch half a second later.
			  Invoke("ChangeCamer",0.5f);
			
		}
	}



	private void ChangeCamer()
	{
		FindObjectOfType<Follow>().EnableCambyType(CameraType);
	}
}
