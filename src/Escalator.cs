/*
 * Holds the escalator's shared state: its step objects, the direction flag passed to the animator
 * at start, and the isStepOccupied and isPlayerOnStep flags that the step and interaction point
 * scripts read and write. SetPlayerOnStep parents the player's position object to the first step
 * within StepDistance and turns off navigation and controls; ResetPlayer undoes this.
 */
using UnityEngine;

public class Escalator : MonoBehaviour {

	public float StepDistance = 1f;

	public bool isStepOccupied;

	public bool IsMovingUp;

	public Animator anim;

	public GameObject[] Steps;

	private GameObject player;

	private GameObject playerParent;

	public bool isPlayerOnStep;
	// Use this for initialization
	void Start () {

		if (IsMovingUp) {
			anim.SetBool ("IsMovingUp", true);	
		} else
		{
			anim.SetBool ("IsMovingUp", false);	
		}

	}

	public void SetPlayerOnStep()
	{
		playerParent = GameObject.FindGameObjectWithTag (Constants.TAG_PLAYER_POSITION);
		player = GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_PLAYER);

		// The loop ends once a step has taken the player, so only one step becomes the parent.
		for (int i = 0; i < Steps.Length && !isPlayerOnStep; i++) {
			float dist = Vector3.Distance (player.transform.position, Steps [i].transform.position);
			Debug.LogError ("Distance: " + dist);
			if (dist <= StepDistance) {
				isPlayerOnStep = true;		
				player.GetComponent<NavMeshAgent> ().enabled = false;
				player.GetComponent<Controller3DExample> ().DisableControls ();
				playerParent.transform.SetParent (Steps [i].transform);
			}
		}
	}

	public void ResetPlayer()
	{
		playerParent = GameObject.FindGameObjectWithTag (Constants.TAG_PLAYER_POSITION);
		player = GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_PLAYER);
		playerParent.transform.SetParent (null, true);
		player.GetComponent<NavMeshAgent> ().enabled = true;	
		player.GetComponent<Controller3DExample> ().EnableControls ();
		isPlayerOnStep = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
