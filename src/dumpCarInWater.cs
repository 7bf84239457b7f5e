using UnityEngine;

public class DumpCarInWater : MonoBehaviour {

	public int targetLevel; // level in which target hint is collected
	public int targetHint; // hint to collect to trigger the car dump
	
	
	public GameObject carDumpPath;
	
	public GameObject car;
	

	public Controller3DExample playerController;
	public Animator playerAnimator;
	public GameObject player; 

	public NavMeshAgent agent;
	public GameObject standPos;

	private bool isPlayerMoveTowardCar;
	public Rigidbody playerRigidBody;
	
	
	// Use this for initialization
	void Start () {
		// The object is active only in targetLevel, where HINT_COUNT restarts from zero.
		if(Constants.Selected_Level!=targetLevel)
		{
			gameObject.SetActive(false);
		}
		else
		{
			PlayerLevelEndEscape.HINT_COUNT = 0;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if(targetHint == PlayerLevelEndEscape.HINT_COUNT)
		{
			Debug.LogError("move towards car");
			PlayerPush();
			// Setting 999 makes the push fire once, unless HINT_COUNT reaches 999.
			targetHint = 999;
		}
	}



	
	public void PlayerPush()
	{
		DisablePlayerControls();
		player.transform.LookAt(car.transform);
		playerAnimator.SetTrigger("push");
		// Controls return at 2 s, and the car path activates half a second later.
		Invoke("EnablePlayerControls",2.0f);
		Invoke("DumpCar",2.5f);
	}

	public void DumpCar()
	{
		carDumpPath.SetActive(true);	

	}

	
	public void DisablePlayerControls()
	{
		playerController.DisableControls();

	}
	
	public void EnablePlayerControls()
	{
		playerController.EnableControls();
	}


}
