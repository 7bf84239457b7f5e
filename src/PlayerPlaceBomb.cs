using UnityEngine;

/// <summary>
/// Detaching leaves the bomb where it is in the world as the player moves.
/// </summary>
public class PlayerPlaceBomb : MonoBehaviour {
	public GameObject bomb;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PlaceBomb(){
		bomb.transform.parent = null;
	}
}
