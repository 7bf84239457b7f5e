/*
 * Finds the player at start. On every frame the player is more than 5 units away, tweens the
 * door's local height to 1 over one second.
 */
using UnityEngine;

public class doorslidingscript : MonoBehaviour {
	
    public GameObject target;
    float DistanceFromPlayer;
    
    void Start()
    {
        target = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);
		DistanceFromPlayer=Vector3.Distance(this.gameObject.transform.position, target.transform.position);
    }
    void Update()
    {
         DistanceFromPlayer=Vector3.Distance(this.gameObject.transform.position, target.transform.position);
        if (DistanceFromPlayer>5f)
        {
            // A new tween is started on each such frame, not just once.
            LeanTween.moveLocalY(this.gameObject, 1, 1);
        
        }
        
        
    }
}
