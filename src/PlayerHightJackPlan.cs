/*
 * On first player contact, disables its collider so it runs once, switches quickly to first person
 * view and, three seconds later, clears the controller's JamJoystick flag.
 */
using System;
using UnityEngine;

public class PlayerHightJackPlan : MonoBehaviour {

    public Controller3DExample playerController;
    public CameraSwitch camSwitch;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER))
        {
            GetComponent<Collider>().enabled = false;
            SwitchCam();
        }
    }
    public void SwitchCam()
    {
        camSwitch.FastSwitchTo1stPerSonView();
        Invoke("FreePlayer", 3f);
    }
    public void FreePlayer()
    {
        playerController.JamJoystick = false;
    }
}
