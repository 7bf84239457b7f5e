/*
 * On first player contact, disables its collider, turns the player toward the table box, starts
 * the put-down animation, hides the box on the table and shows the one in the player's hand.
 * Controls are disabled and then enabled again within the same call.
 */
using System;
using UnityEngine;

public class PlayerPickUpClothBox : MonoBehaviour {
    public Controller3DExample playerController;
    public GameObject clothBoxOnTable;
    public GameObject playerhand;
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
            playerController.DisableControls();
            col.gameObject.transform.LookAt(clothBoxOnTable.transform.position);
            playerController.playerAnim.SetTrigger("playerPutSomething");
            clothBoxOnTable.SetActive(false);
            playerhand.SetActive(true);

			playerController.EnableControls ();
        }
    }
}
