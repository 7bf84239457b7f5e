/*
 * Blinks the eye object forever. The coroutine flips its active state from the eyeShown flag, so
 * the first pass shows it, and then waits waittime seconds before each next flip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class skulleyeanimat : MonoBehaviour
{

    public float waittime;
    public GameObject eye;
    bool eyeShown = false;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(eyeAnimation());
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator eyeAnimation()
    {
        while (true)
        {

            eye.SetActive(!eyeShown);

            eyeShown = !eyeShown;

            yield return new WaitForSeconds(waittime);

        }


    }
}
