/*
 * Plays random announcement clips back to back from start. After each clip ends, it waits a random
 * 0.3 to 1.5 seconds and picks another, which may repeat the last one. PlayAnnouncements plays one
 * random clip on demand and does nothing when the list is empty.
 */
using UnityEngine;
using System.Collections;

public class PlayRandomAnnouncements : MonoBehaviour {
	
	public AudioSource audioSource;
	public AudioClip[] announcements;


	// Use this for initialization
	void Start () {
		StartCoroutine (PlayerContinueRandomSound());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PlayAnnouncements()
	{
		if (announcements.Length > 0) {
			audioSource.clip = announcements [Random.Range (0, announcements.Length)];
			audioSource.Play	();
		}
	}

	public IEnumerator PlayerContinueRandomSound()
	{
		audioSource.clip = announcements [Random.Range (0, announcements.Length)];
		audioSource.Play		();
		while (true) {
			while (audioSource.isPlaying)
			{
				yield return new WaitForEndOfFrame();
			}
			yield return new WaitForSeconds(Random.Range(0.3f, 1.5f));
			audioSource.clip = announcements [Random.Range (0, announcements.Length)];
			audioSource.Play	();
			yield return new WaitForEndOfFrame();

		}
	}
}
