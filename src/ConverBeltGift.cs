using UnityEngine;
using System.Collections;

/// <summary>
/// The gift machine's conveyor belt: StartGiftMachine (GiftMachine, after the lever) brings out the
/// gifts, whose MoveGifts carries them along, and scrolls the belt texture from then on.
/// </summary>
public class ConverBeltGift : MonoBehaviour {

	public Renderer belt;
	public float scrollSpeed = -0.5f;
	public GameObject[] gifts;

	public void StartGiftMachine () {
		foreach (GameObject gift in gifts) {
			gift.SetActive(true);
		}
		StartCoroutine(RotateConverBelt());
	}

	IEnumerator RotateConverBelt () {
		while (true) {
			belt.material.SetTextureOffset("_MainTex", new Vector2(0f, Time.time * scrollSpeed));
			yield return null;
		}
	}
}
