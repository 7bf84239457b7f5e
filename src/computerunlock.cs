using UnityEngine;

/// <summary>
/// On the computer room's trigger: the player walking in brings up the password panel and pauses
/// the game while the code is typed.
/// </summary>
public class computerunlock : MonoBehaviour {

	public AnimateTweenUsingPositionArray panel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider other) {
		if (other.CompareTag(Constants.TANK3D_TAG_PLAYER)) {
			panel.MoveToPostion(0);
			Methods.pauseGame();
		}
	}
}
