/*
 * Starts a camera path animation. After a one-second delay the coroutine polls startCameraBtn
 * every tenth of a second and calls animator.Play once it is set. TestEvent logs a line as an
 * error.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class testCameraScript : MonoBehaviour {

    public CameraPathAnimator animator;
    public bool startCameraBtn;

	// Use this for initialization
	void Start ()
    {
        StartCoroutine(startCamera());
	}

    IEnumerator startCamera()
    {
        yield return new WaitForSeconds(1f);

        while (!startCameraBtn)
        {
            yield return new WaitForSeconds(.1f);
        }

        animator.Play();
    }

	// Update is called once per frame
	void Update ()
    {

    }

    void TestEvent()
    {
        Debug.LogError("Test Event");
    }


}
