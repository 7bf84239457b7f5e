using UnityEngine;

public class tutorialEnemyCatch : MonoBehaviour {
    private  bool local_Lock=false;
	// Use this for initialization
	void Start () {
		// In the fight tutorial, before the tutorial is done, all colliders are enabled both at
		// start and when re-enabled.
		if(Constants.Selected_Level == Constants.fightTutorialLevel && PreferenceManager.getFighttutorial() != 1){
            var colliders = gameObject.GetComponents<Collider>();
            foreach (var item in colliders)
            {
                item.enabled = true;
            }
        }
	}

    void OnEnable()
    {
        if (Constants.Selected_Level == Constants.fightTutorialLevel && PreferenceManager.getFighttutorial() != 1)
        {
            var colliders = gameObject.GetComponents<Collider>();
            foreach (var item in colliders)
            {
                item.enabled = true;
            }
        }
    }

    void OnTriggerEnter(Collider other) {
        if (other.CompareTag(Constants.TANK3D_TAG_PLAYER))
        {            
            // local_Lock makes each instance add to tutorialIncremental only once. On the movement
            // tutorial's level each one the player passes on the way out is the next step.
            if((Constants.Selected_Level == Constants.fightTutorialLevel && PreferenceManager.getFighttutorial() != 1 || Constants.Selected_Level == Constants.MovementTutorial) && local_Lock==false)
            {
                local_Lock = true;
                Constants.tutorialIncremental++;
                GameObject enemyHolder = gameObject.transform.parent.gameObject;
            }
               
        }
    }
}
