/*
 * When the player touches this object, its collider turns off so the exchange runs once and the
 * player's "playerPutSomething" trigger plays. 1.1 seconds later the scene gift appears, the
 * player's stolenGoods is hidden, and customers are allowed to leave the store.
 */
using UnityEngine;

public class DropGifts : MonoBehaviour {

	Animator playerAnimator;
	public GameObject gift;
	GameObject playerGift;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnCollisionEnter(Collision col){
		if(col.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER)){

			gameObject.GetComponent<Collider>().enabled=false;
			playerAnimator = col.gameObject.GetComponent<Animator> ();
			PlayerPutSomething ();
			Debug.LogError (gift);
			// The goods are read at collision time, so GiveSomeThing hides the object the player
			// carried at that moment.
			playerGift = col.gameObject.GetComponent<StickManEscape>().stolenGoods;
			Invoke ("GiveSomeThing",1.1f);
		}
	}

	public void PlayerPutSomething(){

		playerAnimator.SetTrigger ("playerPutSomething");
	}
	public void GiveSomeThing(){
		gift.SetActive (true);
		playerGift.SetActive (false);
		MoveCustomerOutFromStore.isAllowToGetOut = true;
	}
}
