/*
 * Marks where the player enters or leaves an escalator, as set by isPlayerEntryPoint. At an entry
 * point, the foot trigger sets the escalator's isPlayerOnStep and eases the camera pivot toward
 * PlayerCameraAngle. At an exit point, it parents the player's position object here, restores
 * controls, clears the escalator's flags and tweens the player to finalPoint. TriggerLock and
 * LiftExitWait, each cleared by a delayed Invoke, stop repeat triggers within one and three
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class PlayerEscalatorInteractPoint : MonoBehaviour {

	bool keepTurning = true;
	bool canTurn = true;

	public float PlayerCameraAngle = 90f;
	public Escalator escalator;

	public bool isPlayerEntryPoint;

	private bool TriggerLock;
	public GameObject finalPoint;
	bool LiftExitWait = false;



	private void TriggerLock_fn()
	{
		TriggerLock = false;
	}

	private void ExitWait_fn()
	{
		LiftExitWait = false;
	}

	/// <summary>
	/// Eases the camera yaw toward angle each frame; finishes once within 1 degree. canTurn is
	/// always true here.
	/// </summary>
	public IEnumerator RotateCamera(float angle , GameObject CAM)
	{

		yield return new WaitForEndOfFrame ();
		
		if (canTurn) {
			while (keepTurning) {
				
				Vector3 rot = CAM.transform.eulerAngles;
				// LerpAngle covers deltaTime times the remaining gap, so at 50 frames per second
				// each frame closes 2%; turning from 0 toward 90, the first step is 1.8 degrees.
				rot = new Vector3 (rot.x, Mathf.LerpAngle (rot.y, angle, Time.deltaTime), rot.z);
				CAM.transform.eulerAngles = rot;
				// eulerAngles.y is reported from 0 to 360, so angle must lie in that range for the
				// loop to end.
				if (CAM.transform.eulerAngles.y >= angle - 1f)
				{
					if (CAM.transform.eulerAngles.y <= angle + 1f)
					{
						keepTurning = false;
					}
				}
				
				
				yield return new WaitForEndOfFrame ();
			}
			keepTurning = true;
		}
	}


	private void OnTriggerEnter(Collider other)
	{

		if (other.CompareTag ("PlayerFoot") && !TriggerLock)
		{
			
			TriggerLock = true;
			
			if (isPlayerEntryPoint) {
				if (!LiftExitWait) {
					GameObject cameraPivot = GameObject.FindGameObjectWithTag ("CameraPivot");
					
					LiftExitWait = true;
					escalator.isPlayerOnStep = true;
					Invoke ("ExitWait_fn", 3f);
					
					StartCoroutine (RotateCamera(PlayerCameraAngle, cameraPivot));
				}
			}
			else
			{
				if (!LiftExitWait) {
					LiftExitWait = true;
					// A zero-delay Invoke runs the exit action later, not inside the trigger
					// callback.
					Invoke("performEscalatorOutAction", 0f);
				}

			}
			
			
			Invoke ("TriggerLock_fn", 1f);		
			
			
		}
	}

	private void enableBoxCollider()
	{
		gameObject.GetComponent<BoxCollider> ().enabled = true;
	}
	
	private void performEscalatorOutAction()
	{
		
		Invoke ("ExitWait_fn", 3f);
		GameObject player = GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_PLAYER);
		
		
		GameObject playerParent  = GameObject.FindGameObjectWithTag (Constants.TAG_PLAYER_POSITION);
		playerParent.transform.SetParent (gameObject.transform);
		player.GetComponent<Controller3DExample> ().EnableControls ();
		escalator.isPlayerOnStep = false;
		// Skips starting a second move while the player is already tweening.
		if (!LeanTween.isTweening(player))
		{
			LeanTween.move (player, finalPoint.transform.position, 1f);
		}
		BoxCollider[] boxs = gameObject.GetComponents<BoxCollider>();
		foreach (BoxCollider box in boxs)
		{
			box.enabled = true;
		}
		escalator.isStepOccupied = false;
		// isStepOccupied is cleared now and again five seconds later, so a step that sets it in
		// between is released too.
		Invoke ("releaseStep", 5f);
	}

	/// <summary>
	/// Activates the escalator steps.
	/// </summary>
	/// <param name="status">If set to <c>true</c> status.</param>
	void ActivateEscalatorSteps(bool status)
	{
		for (int i = 0; i < escalator.Steps.Length; i++) {
			escalator.Steps[i].GetComponent<BoxCollider>().enabled = status;		
		}
	}

	private void OnTriggerExit(Collider other)
	{

		if (other.CompareTag ("PlayerFoot"))
		{

			// Exit also sets TriggerLock, so an enter within the next second is ignored.
			TriggerLock = true;

			if (isPlayerEntryPoint) {
				if (!escalator.isStepOccupied) {
					
					GameObject playerParent  = GameObject.FindGameObjectWithTag (Constants.TAG_PLAYER_POSITION);
					playerParent.transform.parent = null;
				}
			}
			else
			{

				BoxCollider[] boxs = gameObject.GetComponents<BoxCollider>();
				foreach (BoxCollider box in boxs)
				{
					if (!box.isTrigger)
					{
						box.enabled = true;
					}
				}
				GameObject playerParent  = GameObject.FindGameObjectWithTag (Constants.TAG_PLAYER_POSITION);
				playerParent.transform.parent = null;


			}


			Invoke ("TriggerLock_fn", 1f);

		}
	}

	private void releaseStep()
	{
		escalator.isStepOccupied = false;
	}
}
