/*
 * Types out a TextMesh's starting text one character every 0.03 seconds, then waits 2 seconds,
 * shows the boat scene, plays the other object's sound and hides the prison scene. A 100-character
 * text therefore switches scenes after about 5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class LetterByLetterPrinting : MonoBehaviour
{
    public GameObject boatScene;
    public GameObject prisoneScene;
    public GameObject SoundToActive;

    string shownText;
    AudioSource presssound;
    AudioSource resumesound;
    TextMesh textmesh;

    void Start()
    {
        textmesh = gameObject.GetComponent<TextMesh>();
        presssound = gameObject.GetComponent<AudioSource>();
        resumesound = SoundToActive.GetComponent<AudioSource>();

        // The full text is read before the coroutine clears the mesh, so it must be set before
        // Start runs.
        StartCoroutine(AnimateText(textmesh.text));
    }
    IEnumerator AnimateText(string strComplete)
    {
        int i = 0;
        
        // The shown text is rebuilt from empty, so the mesh starts blank.
        shownText = string.Empty;
        while (i < strComplete.Length)
        {
            shownText += strComplete[i++];
            textmesh.text = shownText;
            yield return new WaitForSeconds(0.03f);
        }
        yield return new WaitForSeconds(2f);
        boatScene.SetActive(true);
        resumesound.Play();
        prisoneScene.SetActive(false);
    }

    void Update() {

    }
}
