/*
 * Trigger that starts a ladder-top or wall climb when the player's hand enters, using shared
 * Constants flags and an animator bool. The isWallClimbing check keeps a second hand entry from
 * restarting a climb in progress.
 */
using UnityEngine;

public class DetectClimbPlayer : MonoBehaviour {


	public bool is_ladder;
	public Animator anim;

	void OnTriggerEnter(Collider other)
	{
		if(is_ladder)
		{
			if(other.CompareTag(Constants.playerHand)&&Constants.isWallClimbing==false&&Constants.canMoveUp==true)
			{
				Constants.isWallClimbing=true;
				anim.SetBool("ClimbOnLadderEnd",true);
			}
			else if(other.CompareTag(Constants.TANK3D_TAG_PLAYER)&&Constants.isHangingWithObject==false)
			{

				Constants.is_onladderTop=true;
			}
			else
			{
				// Any other collider that enters a ladder trigger clears is_onladderTop, including
				// the player while hanging.
				Constants.is_onladderTop=false;
			}

		}
		else
		{
			if(other.CompareTag(Constants.playerHand)&&Constants.isWallClimbing==false)
			{
				Constants.isWallClimbing=true;
				anim.SetBool("climbWall",true);
			}

		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other.CompareTag (Constants.TANK3D_TAG_PLAYER))
		{
			
			Constants.is_onladderTop=false;
		}
		
		
	}


}
