/*
 * Shows the climb HUD button while the player is inside a ladder or pipe trigger and hides it on
 * exit. If the player arrives already hanging and moving down, climbing starts at once instead of
 * showing the button. Moving down means the animator float is below -0.2, or isClimbingDown is set
 * for pipes.
 */
using UnityEngine;

public class EnableClimbButton : MonoBehaviour {


	public GameObject HudButton;
	public GameObject climbDown;
	public bool is_Ladder;

	public bool is_onLadderTop;
	public Controller3DExample controller3D;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag(Constants.TANK3D_TAG_PLAYER))
		{
			climbDown.SetActive(false);
			if(is_Ladder)
			{
				if ( Constants.isHangingWithObject &&  other.gameObject.GetComponent<Animator>().GetFloat("MoveWithLadder") < -0.2f) 
					other.gameObject.GetComponent<AttackAnimationEventReciever>().startLadderClimbing();
				else
				{
				
					HudButton.SetActive(true);
					// is_onLadderTop marks this trigger as the ladder top, so only the base
					// trigger sets is_onladderBase to true.
					if(!is_onLadderTop)
					Constants.is_onladderBase=true;
					else 
					Constants.is_onladderBase=false;	
				}
			}
			else
			{
				if(Constants.isHangingWithObject)
				{
					if(other.gameObject.GetComponent<Animator>().GetFloat("MoveWithPipes") < -0.2f ||Constants.isClimbingDown)
					{
						other.gameObject.GetComponent<AttackAnimationEventReciever>().startClimbing();
					}
					else
					{
						HudButton.SetActive(true);
					}
					
				}
				else
				{
					HudButton.SetActive(true);
				}
			}

			
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other.CompareTag (Constants.TANK3D_TAG_PLAYER))
		{
			HudButton.SetActive(false);
			// Exit clears the base flag for ladder and pipe triggers alike.
			Constants.is_onladderBase=false;
		}


	}
	

}
