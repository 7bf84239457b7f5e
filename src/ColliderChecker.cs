using UnityEngine;

public class ColliderChecker : MonoBehaviour
{
	public GameObject lvl2ColObject;
	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{

	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("CubetoCollide"))
		{
			// Tells the LadderUpDown on the level 2 object that its destination has been reached.
			lvl2ColObject.GetComponent<LadderUpDown>().isReachedToDestination = true;
		}
	}
}
