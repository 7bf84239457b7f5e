using UnityEngine;
using System.Collections;

/// <summary>
/// A guard's voice: every changeAfter seconds source plays another of the clips at random.
/// AIController mutes source while the guard is frozen.
/// </summary>
public class ZombiesSoundChange : MonoBehaviour {

	public AudioSource source;
	public AudioClip[] clips;
	public float changeAfter = 5f;

	IEnumerator Start () {
		while (clips.Length > 0) {
			source.clip = clips[Random.Range(0, clips.Length)];
			source.Play();
			yield return new WaitForSeconds(changeAfter);
		}
	}
}
