using UnityEngine;

/// <summary>
/// On "CameraPivot", the main camera's rig: the pivot eases toward the player, lerpFactor of the gap
/// a second, and carries the camera at the level's camera offset, looking at the player; turning the
/// pivot swings the camera round. Each camera type has its offset and its snowfall effect.
/// </summary>
public class Follow : MonoBehaviour {

	public Transform target;
	public Transform view;
	public Vector3[] camOffsets = { new Vector3(0f, 6f, -6f) };
	public GameObject[] snowFalls = new GameObject[0];
	public float lerpFactor = 5f;

	void Awake () {
		EnableCambyType(0);
	}

	void LateUpdate () {
		transform.position = Vector3.Lerp(transform.position, target.position, Mathf.Clamp01(lerpFactor * Time.deltaTime));
		view.LookAt(target);
	}

	public void EnableCambyType (int camType) {
		view.localPosition = camOffsets[camType];
	}

	// Only the snowfall of the level's camera type falls, and only on a snowy level.
	public void DisableSnowFall (int camType, bool isSnowFall) {
		for (int i = 0; i < snowFalls.Length; i++) {
			snowFalls[i].SetActive(isSnowFall && i == camType);
		}
	}
}
