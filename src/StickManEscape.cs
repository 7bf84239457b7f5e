using UnityEngine;

/// <summary>
/// The player's escape gear: the guiding arrow over its head, the firing joystick and gun switch
/// buttons, and the goods it has stolen.
/// </summary>
public class StickManEscape : MonoBehaviour {
	public GameObject ArrowObject;
	public GameObject firingJoystick;
	public GameObject switchGun;
	public GameObject stolenGoods;
}
