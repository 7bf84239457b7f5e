/*
 * Owns the static HINT_COUNT that the escape scripts compare with their own hintTarget. When the
 * count equals this hintTarget, it plays the move sound, shows the escape camera and path, hides
 * the player, its camera and the arrow, and shows level complete two seconds later.
 */
using System;
using UnityEngine;


public class PlayerLevelEndEscape : MonoBehaviour {

	public static int HINT_COUNT = 0;
	public GameObject path;
	public GameObject cam;
	public GameObject playerCam;
	public HudScript hudScript;
	public GameObject arrow;
	public int hintTarget;
	public GameObject player;
	public AudioSource moveSFX;
	// Use this for initialization
	void Start () {
		// A static field keeps its value across scene loads, so it is reset here each time this
		// object starts.
		HINT_COUNT = 0;
	}
	
	// Update is called once per frame
	void Update () {

		if (hintTarget == HINT_COUNT) {
			PlayerEscape(player);
			hintTarget = 999;
		}
	}

	public void OnTriggerEnter(Collider col)
	{
	}

	public void PlayerEscape(GameObject player)
	{
        try
        {
            moveSFX.Play();
            cam.SetActive(true);
            playerCam.SetActive(false);
            arrow.SetActive(false);

            player.SetActive(false);

            path.SetActive(true);

            Invoke("ShowLevelComplete", 2f);

        }
        catch(Exception e)
        {
            Debug.Log(e);
        }
	}

    public void ShowLevelComplete()
    {
		hudScript.lvlComplete ();
    }


}
