using UnityEngine;

/// <summary>
/// Removes this object on the first frame after the shared gotGift flag is set.
/// </summary>
public class disableGiftCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Constants.gotGift)
		{
			Destroy(this.gameObject);
		}
	}
}
