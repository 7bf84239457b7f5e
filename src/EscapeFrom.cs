/*
 * Each frame compares the shared hint counter against a target; on a match it swaps to the escape
 * camera, hides the player, starts the car sound, enables the car path after 0.1 s and reports
 * level completion after 1.5 s.
 */
using UnityEngine;

public class EscapeFrom : MonoBehaviour {

	public GameObject car;
	public GameObject carPath;
	public	GameObject[] kidArr;
	private bool isAllowToMove;
	private	bool burnOut;
	public	GameObject Cam;
	public	GameObject EscapeCam;
	public	AudioSource carSound;
	public	GameObject player;
	public int hintTarget = 999;

	void Start () {
		// Kid objects are gathered one second after start, not immediately.
		Invoke ("GetKids", 1f);
	}
	
	void GetKids()
	{
		kidArr = GameObject.FindGameObjectsWithTag("kid");
	}

	private void Update()
	{
		if(PlayerLevelEndEscape.HINT_COUNT==hintTarget)
		{
			EscapeCam.SetActive(true);
			Cam.SetActive(false);
			player.SetActive(false);
			carSound.Play();
			burnOut = true;
			Invoke("DelayMove",0.1f);

			Invoke("ShowVictory",1.5f);

			// Only on level 4 are the gathered kids destroyed.
			if(Constants.Selected_Level == 4)
			{
				for(int i = 0;i < kidArr.Length;i++)
				{
					if(kidArr[i].tag == "kid")
					{
						Destroy(kidArr[i]);
					}
				}
			}
		
			// Setting the target to 0 stops the sequence from re-running each frame while the
			// counter stays away from 0.
			hintTarget=0;
		}
	}

	void OnTriggerEnter(Collider col){

	}

	void DelayMove()
	{
		carPath.SetActive(true);
	}

	public void ShowVictory()
	{
		FindObjectOfType<HudScript>().lvlComplete();
	}

}
