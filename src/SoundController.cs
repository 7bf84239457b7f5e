using UnityEngine;

public class SoundController : MonoBehaviour {

	// Use this for initialization

	public AudioSource walkSound;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PlayWalkSound()
	{

		walkSound.Play();
	}

	/// <summary>
	/// Any collider entering restarts the walk sound from the beginning.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		PlayWalkSound();
	}




}
