using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class testScriptUI : MonoBehaviour
{

    public GameObject MainmenuManager;

    // Use this for initialization
    IEnumerator Start()
    {
        // Turns the main menu manager on half a second after start.
        yield return new WaitForSeconds(.5f);
        MainmenuManager.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
