using UnityEngine;

public class CameraLookAt : MonoBehaviour {

	public GameObject target;
	public bool startLookAt;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Faces the target every frame while set, so target must be assigned by then.
		if(startLookAt)
		{
			LookAt(); 
		}

	}

	void LookAt()
	{
		transform.LookAt(target.transform.position);
	}



}
