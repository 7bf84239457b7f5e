/*
 * When the player touches a "mobile" object, it plays stealMobile if a controller is present,
 * shows the player's own mobile and destroys the touched one.
 */
using UnityEngine;

public class StealStudentMobile : MonoBehaviour {
	private Controller3DExample playerController;
	public GameObject playerMobile;
	// Use this for initialization
	void Start () {
		playerController = GetComponent<Controller3DExample> ();
	}
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider col){
		if (col.gameObject.CompareTag ("mobile")) {
			if (playerController != null) {
				playerController.playerAnim.SetTrigger ("stealMobile");
			}
			 playerMobile.SetActive (true);
			Destroy (col.gameObject);
		}
	}
}
