/*
 * A trigger whose role is chosen by flags. As a chair collider, it hands over to playerSitCollider
 * when the player enters. Otherwise, unless isFinalSitting is set, the player's entry saves and
 * lowers the camera follow factor, jams the joystick, turns the player toward the seat and plays
 * the camera path. With isFinalSitting set, it only switches itself off.
 */
using UnityEngine;
using System.Collections;

public class detectPlayerForLevel8 : MonoBehaviour {

	public Follow camFollow;
	public CameraRotationScript camRotate;
	public CameraPathAnimator playerAnimatorpath;
	public GameObject playerSitPosition;
	public bool isFinalSitting=false;
	public bool isChairCollider=false;
    public GameObject playerSitCollider=null;
    // Use this for initialization
    void Start () {
	 
	 }
    
   /// <summary>
   /// Waits startDelay seconds, then passes angle and time to the camera rotation script.
   /// </summary>
   IEnumerator cameraRotationStart(float angle,float time,float startDelay)
    {
         yield return new WaitForSeconds(startDelay);
          camRotate.Rotate(angle,time);
    }
	// Update is called once per frame
	void Update () {
		
	}
	
        void OnTriggerEnter(Collider other) {
		
		if(isChairCollider)
		{
			if(other.CompareTag(Constants.TANK3D_TAG_PLAYER))
			{
                this.gameObject.GetComponent<BoxCollider>().enabled = false;
                playerSitCollider.GetComponent<BoxCollider>().enabled = true;
			}
		}
		else if(other.CompareTag(Constants.TANK3D_TAG_PLAYER) && !isFinalSitting)
		{
			// The current follow factor is stored in a shared field before it is lowered to 0.1.
			Constants.prevLerpFac=camFollow.lerpFactor;
			camFollow.lerpFactor=0.1f;
			
			// Each branch disables this object's box collider, so the trigger acts only once.
			this.gameObject.GetComponent<BoxCollider>().enabled=false;
			other.gameObject.GetComponent<Controller3DExample>().JamJoystick=true;
			other.gameObject.GetComponent<Animator>().SetTrigger("MovePlayer");
			other.gameObject.transform.LookAt(playerSitPosition.transform.position);
			playerAnimatorpath.gameObject.SetActive(true);
			playerAnimatorpath.Play();		
		}
        else if(other.CompareTag(Constants.TANK3D_TAG_PLAYER))
        {
             this.gameObject.GetComponent<BoxCollider>().enabled = false;

        }
		
       }
}
