/*
 * When the player enters, disables controls, switches to first person view and starts the change
 * animation. At 1.5 seconds the material's texture is swapped and the effect spawned half a unit
 * above the player; at 2.1 seconds level complete shows. A missing texture, effect or material
 * skips the swap, and a missing HUD skips the screen.
 */
using System;
using UnityEngine;

public class PlayerChangeCloth : MonoBehaviour {

    public CameraSwitch camSwitch;

    public Controller3DExample playerCon;
    public HudScript hud;

    public Material playerMaterial;
    public Texture originalTexture;
    public Texture clothTexture;

    public GameObject HolyEffect;
	// Use this for initialization
	void Start () {
        
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


    void OnTriggerEnter(Collider col)
    {
        try
        {
            if (col.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER))
            {
                playerCon.DisableControls();
                camSwitch.SwitchTo1stPersonView();
                playerCon.playerAnim.SetBool("ChangeColth", true);
                Invoke("PlayerChangeClothes", 1.5f);
                Invoke("ShowLevelComplete", 2.1f);
            }
        }
        catch (Exception e)
        {
            // An exception in any setup call is only logged, and the Invokes after it are then
            // never scheduled.
            Debug.Log(e);
        }
    }

    public void PlayerChangeClothes()
    {
        if(clothTexture != null && HolyEffect != null && playerMaterial != null)
        {
            playerMaterial.mainTexture = clothTexture;
            Instantiate(HolyEffect, new Vector3(playerCon.gameObject.transform.position.x, (playerCon.gameObject.transform.position.y) + 0.5f, playerCon.gameObject.transform.position.z), Quaternion.identity);

        }
       
        
    }

    public void ShowLevelComplete()
    {
        if (hud != null)
        {
            hud.lvlComplete();
        }
    }
}
