using UnityEngine;

/// <summary>
/// Holds a waitTime for this waypoint; this class never reads it.
/// </summary>
public class WayPoint : MonoBehaviour {
	public float waitTime;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
