/*
 * Runs a cinematic. Seven seconds after start it fires the animator's CineStart trigger.
 * loadGamePlayScene begins loading LoadingScene asynchronously and records that the cinematic has
 * played.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Cameracinematics : MonoBehaviour {
    public Transform[] CameraPos;
    
    public bool FirstPoint;
    public bool SecondPoint;
    public float speed = 1;
	
	// Use this for initialization
	IEnumerator Start () {
        yield return new WaitForSeconds(7.0f);
        this.gameObject.GetComponent<Animator>().SetTrigger("CineStart");
	}

    public void loadGamePlayScene()
    { 
		Application.LoadLevelAsync("LoadingScene");						
		PreferenceManager.SetCineMaticHasPlayed();	
    }


}
