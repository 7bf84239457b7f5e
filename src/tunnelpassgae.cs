/*
 * Moves the player through a tunnel when they enter this trigger. It shows a fade object, plays
 * the fade sound, disables the player's NavMeshAgent and shifts the player's parent by
 * end_position_offset. After 0.3 seconds EnableNavMesh restores the player's saved local position
 * and re-enables the agent. The fade object is hidden eleven seconds after entry, through
 * tempfunction's chained Invoke.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class tunnelpassgae : MonoBehaviour {


    public Vector3 end_position_offset;
    public GameObject fadeIn;
    AudioSource fadeInSound;
    Vector3 playerLocalPosition;

    // Use this for initialization
    void Start () {
        fadeInSound = GameObject.FindGameObjectWithTag("FadeSound").GetComponent<AudioSource>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == Constants.TANK3D_TAG_PLAYER)
        {
            playerLocalPosition = other.gameObject.transform.localPosition;

            fadeIn.SetActive(true);

            other.gameObject.GetComponent<NavMeshAgent>().enabled = false;

            fadeInSound.Play();

            Invoke("tempfunction", 1f);

            other.gameObject.transform.parent.transform.position += end_position_offset;
            StartCoroutine(EnableNavMesh(other));

        }

    }

    IEnumerator EnableNavMesh(Collider playerCollider)
    {
        yield return new WaitForSeconds(.3f);
        
        // Restoring the saved local position keeps the player at the same offset inside the moved
        // parent.
        playerCollider.gameObject.transform.localPosition = playerLocalPosition;

        playerCollider.gameObject.GetComponent<NavMeshAgent>().enabled = true;

    }

    void tempfunction()
    {
        Invoke("ResetFade",10f);

    }

    void ResetFade()
    {
        fadeIn.SetActive(false);

        Color fadeColor = Color.black;

        fadeColor.a = 255;
    }
}
