/*
 * ModeChange toggles sneaking on the animator's SneakMode value. At 0 it enters sneak: it sets the
 * value to 1, flags Controller3DExample, saves both foot volumes and sets them to 0.5. Any other
 * value leaves sneak and restores the saved volumes. These are 0 if sneak was never entered
 * through this method.
 */
using UnityEngine;
using System.Collections;

public class SneakMode : MonoBehaviour {

	// Use this for initialization
	public CNAbstractController tapScreen;
	public Animator playerAnim;

	public AudioSource rightFootAudio;
	public AudioSource leftFootAudio;
	public GameObject RightFoot;
	public GameObject LeftFoot;
	public Transform standLeftPos;
	public Transform standRightPos;
	public Transform sneakLeftPos;
	public Transform sneakRightPos;
	private double rightPrev;
	private double leftPrev;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ModeChange()
	{
		if(playerAnim.GetFloat("SneakMode")==0)
		{
			// If sneakMode is already nonzero, it is left unchanged.
			if(Constants.sneakMode==0)
				Constants.sneakMode=1;

				playerAnim.SetFloat("SneakMode",1);
				this.GetComponent<Controller3DExample>().ifSneakMode=true;
				
				rightPrev=rightFootAudio.volume;
				leftPrev=leftFootAudio.volume;
				rightFootAudio.volume=0.5f;
				leftFootAudio.volume=0.5f;
		}
		else
		{
				Constants.sneakMode=0;
				playerAnim.SetFloat("SneakMode",0);
				this.GetComponent<Controller3DExample>().ifSneakMode=false;
				
				rightFootAudio.volume=(float)rightPrev;
				leftFootAudio.volume=(float)leftPrev;
		}
	}
			

/// <summary>
/// Raises SneakMode by 0.05 per frame and stops once it passes 0.9, so it ends short of 1.
/// </summary>
IEnumerator ChangeToSneak()
{
		float transition = 0;
		while(transition <= 0.9f)
		{
			yield return new WaitForEndOfFrame();
			transition +=0.05f;
			playerAnim.SetFloat("SneakMode",transition);
		}

			yield return null;
}

/// <summary>
/// Lowers SneakMode by 0.05 per frame from 1 until it reaches 0.1 or less, then snaps it to exactly
/// 0.
/// </summary>
IEnumerator ChangeToIdle()
{
	float transition = 1;
	while(transition > 0.1f)
	{
		yield return new WaitForEndOfFrame();
		
		transition -=0.05f;
		playerAnim.SetFloat("SneakMode",transition);
	}	
	transition = 0;
	playerAnim.SetFloat("SneakMode",transition);
	yield return null;
}

}
