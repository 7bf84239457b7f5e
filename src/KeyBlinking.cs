using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On the hammer and door-key buttons: blinks the button a few times to point the player at it.
/// </summary>
public class KeyBlinking : MonoBehaviour {

	public int blinks = 3;
	public float interval = 0.25f;

	public void makeItBlink () {
		StopAllCoroutines();
		StartCoroutine(Blink(GetComponent<Image>()));
	}

	IEnumerator Blink (Image image) {
		for (int i = 0; i < blinks * 2; i++) {
			image.enabled = !image.enabled;
			yield return new WaitForSeconds(interval);
		}
		image.enabled = true;
	}
}
