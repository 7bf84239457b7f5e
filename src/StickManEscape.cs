using UnityEngine;

/// <summary>
/// The player's escape gear: the guiding arrow over its head, the firing joystick and gun switch
/// buttons, the goods it has stolen, and the keys and key card it picks up.
/// </summary>
public class StickManEscape : MonoBehaviour {
	public GameObject ArrowObject;
	public GameObject firingJoystick;
	public GameObject switchGun;
	public GameObject stolenGoods;

	// Keys, the key card and goods are taken on touch; inside a locked door's trigger a key can be used.
	void OnTriggerEnter (Collider other) {
		if (other.CompareTag("Key")) {
			Constants.NoOfKeys++;
			Constants.KeyEquipped = true;
			other.gameObject.SetActive(false);
		} else if (other.CompareTag("Card")) {
			Constants.CardEquiped = true;
			other.gameObject.SetActive(false);
		} else if (other.CompareTag("LockedDoor")) {
			Constants.InDoorCollider = true;
		} else if (other.CompareTag("Gift") && !Constants.gotGift) {
			// Goods taken off the belt show in hand; the other gifts' colliders then go.
			Constants.gotGift = true;
			stolenGoods.SetActive(true);
		}
	}

	void OnTriggerExit (Collider other) {
		if (other.CompareTag("LockedDoor")) {
			Constants.InDoorCollider = false;
		}
	}
}
