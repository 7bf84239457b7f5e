/*
 * Cuts a door loose when an object tagged as a file hits it. Each hit spawns a fire effect at the
 * first contact point. The first hit of a cut also plays the cut sound and lowers
 * Constants.FileCutRemains. If the door still has a HingeJoint, the joint is removed and
 * unFreezeAllConstrains hides the file after two seconds and rearms the sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class level1doorcut : MonoBehaviour {


    GameObject Effect;
    AudioSource FileCutSound;
    bool is_sound_played = false;


	// Use this for initialization
	void Start () {
        Effect = (GameObject)Resources.Load("particleEffects/Fire_01", typeof(GameObject));

        FileCutSound = GameObject.FindGameObjectWithTag("FileCutSound").GetComponent<AudioSource>();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnCollisionEnter(Collision col)
    {
        if (col.collider.gameObject.tag == Constants.TANK3D_TAG_File)
        {
            GameObject fireEffect = Instantiate(Effect) as GameObject;
            fireEffect.transform.position = col.contacts[0].point;

            // Only the coroutine resets is_sound_played. Hits in the next two seconds still spawn
            // fire, but they neither replay the sound nor count again.
            if(is_sound_played == false)
            {
                

                FileCutSound.Play();

                is_sound_played = true;

                Constants.FileCutRemains--;
            }

            if (gameObject.GetComponent<HingeJoint>())
            {

                
                Destroy(gameObject.GetComponent<HingeJoint>());
                
                // The file that made this hit is the one hidden when the wait ends.
                StartCoroutine( unFreezeAllConstrains(col.gameObject));
               
            }
        }
    }
    IEnumerator unFreezeAllConstrains(GameObject File)
    {
        yield return new WaitForSeconds(2f);

        File.SetActive(false);

            
        is_sound_played = false;
       
        
    }














}
