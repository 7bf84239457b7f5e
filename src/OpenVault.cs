/*
 * When the player hits this object, its collider turns off, the joystick is jammed, "openVault"
 * plays, and the camera's Follow pauses for a scripted turn. The turn is 100 degrees on the bank
 * level and 180 elsewhere. Four seconds later the vault animator gets "open". OpenDoorEvent,
 * called from outside, waits 4.5 seconds and swings the vault door. It then frees the joystick
 * and, on the bank level, starts the timer, the alarm and a flashing light.
 */
using UnityEngine;
using System.Collections;

public class OpenVault : MonoBehaviour {
    public Animator playerAnimator;
	public Animator vaultAnimator;
	public GameObject vault;
	Collision playerCollision;
	public GameObject CAM;
	bool lookAtVault = false;
	public HudScript HUD;
	public GameObject timer;
	public Light light;
	public AudioSource bankAlerm;
	public GameObject bankBombTarget;
	public GameObject player;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(lookAtVault){
			playerCollision.gameObject.transform.localPosition = new Vector3(-32f,-0.3f,31);
		}
	}

	public void PlayAnim(){

		vaultAnimator.SetTrigger ("open");
	}

	public void OpenDoorEvent(){
		StartCoroutine(OpenDoor());
	}

	public IEnumerator OpenDoor(){
		yield return new WaitForSeconds(4.5f);
		for(int i=0;i<200;i++){
			// LerpAngle with t = Time.deltaTime closes a fraction of the remaining gap each frame.
			// At 60 fps, starting from 0, the door is about 96% of the way to 100 degrees after
			// the 200 frames, not exactly there.
			float angle=Mathf.LerpAngle(vault.transform.localEulerAngles.z,100,Time.deltaTime);
			vault.transform.localEulerAngles=new Vector3(vault.transform.localEulerAngles.x,vault.transform.localEulerAngles.y,angle);

			yield return new WaitForEndOfFrame();
		}

		// playerCollision is set only by OnCollisionEnter, so starting the door another way leaves the
		// joystick as is.
		if(playerCollision!=null){
			playerCollision.gameObject.GetComponent<Controller3DExample>().JamJoystick = false;			
		}
		lookAtVault = false;
		
		if(Constants.Selected_Level==Constants.bankLevel){
			
			// Constants.isTimerShown is shared state, so the timer object and its
			// HudScript.startTimer coroutine start only while the flag is still false.
			if(!Constants.isTimerShown){
				Constants.isTimerShown=true;
				timer.SetActive(true);
				StartCoroutine(HUD.startTimer());
			}
			bankAlerm.Play();
			StartCoroutine(AlertLight());
			
		}
	}

	/// <summary>
	/// The playerCollision stored here is the only way the door coroutine later finds the player's
	/// controller to unjam.
	/// </summary>
	void OnCollisionEnter(Collision col){
		
		if (col.gameObject.tag.Equals (Constants.TANK3D_TAG_PLAYER)) {
			gameObject.GetComponent<Collider>().enabled =false;
			playerCollision=col;
			col.gameObject.GetComponent<Controller3DExample> ().JamJoystick = true;
			PlayerOpenVault ();
			Invoke ("PlayAnim",4f);
			if(Constants.Selected_Level==Constants.bankLevel){
				StartCoroutine(RotateCam());
			}else{
				
				StartCoroutine(RotateCasenoCam());
			}
		}
	}

	public void MovePlayerToPlaceBomb(){
        // This jams the assigned player's joystick; nothing in this class frees it again.
        player.GetComponent<Controller3DExample>().JamJoystick = true;
        playerAnimator.SetTrigger("bombPlant");
	}
	void PlayerOpenVault(){
        playerAnimator.SetTrigger("openVault");
	}
	
	public IEnumerator RotateCam(){
		CAM.GetComponent<Follow> ().enabled = false;
		yield return new WaitForSeconds(3f);
		// Turns one degree per frame for 100 frames, so the total is 100 degrees at any frame
		// rate, though the time taken varies.
		for(int i=0;i<100;i++){
			CAM.transform.Rotate(Vector3.down * 1f);
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForSeconds(1f);
		CAM.GetComponent<Follow> ().enabled = true;
	}
	
	public IEnumerator RotateCasenoCam(){
		CAM.GetComponent<Follow> ().enabled = false;
		yield return new WaitForSeconds(3f);
		for(int i=0;i<180;i++){
			CAM.transform.Rotate(Vector3.down * 1f);
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForSeconds(1f);
		CAM.GetComponent<Follow> ().enabled = true;
	}

	public IEnumerator AlertLight(){

		// Loops without end, white and red for one second each, until the coroutine is stopped
		// with this object.
		while(true){
			light.color = Color.white;
			yield return new WaitForSeconds(1f);
			light.color = Color.red;
			yield return new WaitForSeconds(1f);
		}
		
	}
	
}
