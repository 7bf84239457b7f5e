using UnityEngine;

public class AimScript : MonoBehaviour {
	public float moveSpeed;
	bool isMouseDown;
	Vector3 curPos;
	Vector3 prevPos;
	Vector3 differenceVect;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			isMouseDown=true;
		}
		if(Input.GetMouseButtonUp(0)){
			isMouseDown=false;
		}
		if(isMouseDown){
			// The first press frame uses the previous curPos, so rotation can jump on touch.
			prevPos=curPos;
			curPos=Input.mousePosition;
			differenceVect=prevPos-curPos;
			// Pixel deltas feed straight into degrees; moveSpeed does not scale them.
			transform.eulerAngles=new Vector3(transform.eulerAngles.x+differenceVect.x,transform.eulerAngles.y+differenceVect.y,0f);
		}
	}
}
