/*
 * Each frame, turns keyboard input into ShipController calls: Space shakes the camera and fires, A
 * and D turn the turret, and the arrow keys move.
 */
using UnityEngine;
public class KeyBoardController : MonoBehaviour
{
	public ShipController Tank;
			
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Space))
		{
			GameObject.FindGameObjectWithTag("cameraholder").GetComponent<CameraEffects> ().fireShakeCamera();
			Tank.fireRocket();
		}
		
		if(Input.GetKey(KeyCode.A))
		{
			Tank.turnTurretLeft();
		}
		
		if(Input.GetKey(KeyCode.D))
		{
			Tank.turnTurretRight();
		}

		// Idle is set before the held-arrow checks, so after releasing one arrow a still-held
		// arrow moves the tank again in the same frame.
		if((Input.GetKeyUp(KeyCode.UpArrow) || Input.GetKeyUp(KeyCode.DownArrow) || Input.GetKeyUp(KeyCode.LeftArrow) || Input.GetKeyUp(KeyCode.RightArrow))){
			Tank.setIdle();
		}
		if(Input.GetKey(KeyCode.UpArrow))
		{
			Tank.moveForward();
		}
		
		if(Input.GetKey(KeyCode.DownArrow))
		{
			Tank.moveBackward();
		}
		
		if(Input.GetKey(KeyCode.RightArrow))
		{
			Tank.moveRight();
		}
		
		if(Input.GetKey(KeyCode.LeftArrow))
		{
			Tank.moveLeft();
		}
		
	}
	
}
