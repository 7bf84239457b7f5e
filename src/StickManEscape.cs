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

	// Keys and the key card are taken on touch; inside a locked door's trigger a key can be used.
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
		}
	}

	void OnTriggerExit (Collider other) {
		if (other.CompareTag("LockedDoor")) {
			Constants.InDoorCollider = false;
		}
	}
}
