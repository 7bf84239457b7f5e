using UnityEngine;
using System.Collections;

/// <summary>
/// The coffins of a vampire room: VampireWakeUp (started by CheckPlayerEnterRoom) swings the lids
/// open over openTime, then lets the vampires out.
/// </summary>
public class VampireComeOutFromCoffin : MonoBehaviour {

	public GameObject[] lids;
	public GameObject[] vampires;
	public float lidAngle = 90f;
	public float openTime = 1f;

	public IEnumerator VampireWakeUp () {
		foreach (GameObject lid in lids) {
			LeanTween.rotateY(lid, lidAngle, openTime);
		}
		yield return new WaitForSeconds(openTime);
		foreach (GameObject vampire in vampires) {
			vampire.SetActive(true);
		}
	}
}
