using UnityEngine;

public class GirlFriendHeartsOn : MonoBehaviour {
	public GameObject flower;
	public GameObject hearts;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Shows the flower and hearts together. Nothing here hides them again.
	/// </summary>
	public void HeartsOn(){
		flower.SetActive (true);
		hearts.SetActive (true);
	}
}
