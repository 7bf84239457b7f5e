using UnityEngine;

/// <summary>
/// On the escape checkpoint: in an escape level the player reaching it wins the level.
/// </summary>
public class EnableEscapeCheckPointType : MonoBehaviour {

	public RewardType CheckPointType;

	void OnTriggerEnter (Collider other) {
		if (CheckPointType == RewardType.ESCAPE && other.CompareTag(Constants.TANK3D_TAG_PLAYER)) {
			FindObjectOfType<HudScript>().lvlComplete();
		}
	}
}
