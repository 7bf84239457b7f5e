/*
 * Drives the player's fire-lighting scene from trigger tags. A "groundFire" trigger hides the gun
 * and disables the controller. It then turns the player toward that trigger every frame while the
 * walk parameter is set. A "stopPlayer" trigger sets lookAt, which ends that turning loop. It also
 * disables the buttons, stops the walk and plays the lighting animation. Two seconds later
 * StartFire shows the fire. PlayerCanMove gives control back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;


public class LightGroundFire : MonoBehaviour
{
    public GameObject fire;
    public Controller3DExample playerController;
    public Animator playerAnimator;
    bool lookAt = false;
    bool isTorchGiven = true;

    // Use this for initialization
    IEnumerator Start()
    {
        lookAt = false;
        yield return new WaitForSeconds(1);
        // The torch check waits one second. isTorchGiven starts true, so only the torch level,
        // decided here, hands over a torch.
        if (Constants.Selected_Level == Constants.TorchLevel)
        {
            isTorchGiven = false;
        }



    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator jamJoystick()
    {
        playerController.JamJoystick = true;
        yield return new WaitForEndOfFrame();

    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("groundFire"))
        {
            // Each trigger disables its own collider, so each can fire only once.
            col.gameObject.GetComponent<Collider>().enabled = false;
            playerController.playerAnim.SetBool("fire", false);
            playerController.gun.SetActive(false);
            playerController.enabled = false;
            MovePlayerInCenter(col.gameObject);
        }
        if (col.gameObject.CompareTag("stopPlayer"))
        {
            lookAt = true;
            gameObject.GetComponent<DisbaleButtonList>().ButtonsStatus(false);
            col.gameObject.GetComponent<Collider>().enabled = false;
            playerAnimator.SetFloat("Translate", 0);
            LightFire();
        }
    }

    public void MovePlayerInCenter(GameObject target)
    {
        playerAnimator.SetFloat("Translate", 3);
        // The player faces the fire at once, and the LookAt loop keeps it facing the fire while
        // walking.
        transform.LookAt(target.transform.position);
        StartCoroutine(LookAt(target));


    }

    IEnumerator LookAt(GameObject target)
    {
        // Runs until OnTriggerEnter hits a "stopPlayer" trigger and sets lookAt. Without one, the
        // loop never ends.
        while (!lookAt)
        {
            yield return new WaitForEndOfFrame();
            transform.LookAt(target.transform.position);
        }
        yield return null;
    }

    public void LightFire()
    {
        playerAnimator.SetTrigger("lightGroundFire");
        Invoke("StartFire", 2);
    }

    public void PlayerCanMove()
    {
        gameObject.GetComponent<DisbaleButtonList>().ButtonsStatus(true);
        playerController.enabled = true;
    }

    void StartFire()
    {
        fire.SetActive(true);

        // The flag is set first, so a repeat StartFire does not give the torch again.
        if (!isTorchGiven)
        {
            isTorchGiven = true;
            gameObject.GetComponent<Controller3DExample>().Torch.SetActive(true);
            Constants.isUsingOtherComponent = true;
            Constants.isUsingOtherComponent = false;
            playerAnimator.SetBool("isHoldingTourch", true);
        }
    }
}
