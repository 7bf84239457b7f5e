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
			curPos=Input.mousePosition;
		}
		if(Input.GetMouseButtonUp(0)){
			isMouseDown=false;
		}
		if(isMouseDown){
			// The press frame starts from the pressed position, so a new touch turns nothing.
			prevPos=curPos;
			curPos=Input.mousePosition;
			differenceVect=prevPos-curPos;
			// Pixel deltas times moveSpeed give degrees.
			transform.eulerAngles=new Vector3(transform.eulerAngles.x+differenceVect.x*moveSpeed,transform.eulerAngles.y+differenceVect.y*moveSpeed,0f);
		}
	}
}
