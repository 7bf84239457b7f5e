/*
 * Slides a door one unit along local -Z while the player or an enemy stands in its trigger, and
 * back when the player leaves. canopen and isAlreadyEntered track the closed, opening, open and
 * closing states, and LeanTween completion callbacks flip them. On level 6 the door opens only
 * with the card equipped.
 */
using UnityEngine;

public class SlidingDoor : MonoBehaviour {
  private float endZ;
  private float ActualZ;
  public float time = 1f;
  private bool isAlreadyEntered;
  private bool canopen = true;
  
  // Use this for initialization
  void Start () {
    ActualZ = transform.localPosition.z;
    endZ = ActualZ - 1.0f;
  }
  
  // Update is called once per frame
  void Update () {
  }

 private void OnTriggerStay(Collider other) {
	 if ((Constants.CardEquiped)||(Constants.Selected_Level!=6)) {
	    if (!isAlreadyEntered) {
	      if ((canopen) && ((other.gameObject.tag == Constants.TANK3D_TAG_PLAYER)||(other.gameObject.tag == Constants.TANK3D_TAG_ENEMY))) {
	      	canopen = false;
	        LeanTween.moveLocalZ (gameObject, endZ, time).setOnComplete (dooropened);
	      }
	    }
	  }
	
	}
 private void OnTriggerExit(Collider other) {
	// An exit during the opening tween is ignored, because isAlreadyEntered is set only when
	// opening finishes.
	if (isAlreadyEntered && !canopen) {
     if (other.gameObject.tag == Constants.TANK3D_TAG_PLAYER) {
	      isAlreadyEntered = false;
	      LeanTween.moveLocalZ (gameObject, ActualZ, time).setOnComplete (doorclosed);
      }
    }
  }

  void dooropened() {
    isAlreadyEntered = true;
  }
  void doorclosed() {
    canopen = true;
  }

}
