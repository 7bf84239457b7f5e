using UnityEngine;

/// <summary>
/// The main camera: eases toward the player at the level's camera offset, lerpFactor of the gap a
/// second, and looks at it. Each camera type has its offset and its snowfall effect.
/// </summary>
public class Follow : MonoBehaviour {

	public Transform target;
	public Vector3[] camOffsets = { new Vector3(0f, 6f, -6f) };
	public GameObject[] snowFalls = new GameObject[0];
	public float lerpFactor = 5f;

	Vector3 offset;

	void Awake () {
		offset = camOffsets[0];
	}

	void LateUpdate () {
		transform.position = Vector3.Lerp(transform.position, target.position + offset, Mathf.Clamp01(lerpFactor * Time.deltaTime));
		transform.LookAt(target);
	}

	public void EnableCambyType (int camType) {
		offset = camOffsets[camType];
	}

	// Only the snowfall of the level's camera type falls, and only on a snowy level.
	public void DisableSnowFall (int camType, bool isSnowFall) {
		for (int i = 0; i < snowFalls.Length; i++) {
			snowFalls[i].SetActive(isSnowFall && i == camType);
		}
	}
}
