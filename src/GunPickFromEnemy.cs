using UnityEngine;

/// <summary>
/// Only holds a gun reference and has no behaviour of its own.
/// </summary>
public class GunPickFromEnemy : MonoBehaviour {

	// Use this for initialization
	
	public GameObject gun; 
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
}
