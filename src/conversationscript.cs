/*
 * Types a message into a text mesh while the joystick is off, and later gives the player back
 * control. StartConversation waits a second, slides the panel to its first position and starts the
 * typing. ResumeGame frees the locked door, slides the panel to its second position and tweens the
 * player to local x 140 with the controller off. When the tween completes, enablePlayerMovement
 * turns the controller and joystick back on.
 */
using UnityEngine;
using System.Collections;

public class conversationscript : MonoBehaviour {

	public TextMesh textmesh;
	public shoutScript obj;
	public string Message;
	public GameObject Joystick;
	private GameObject player;

	// Use this for initialization
	void Start () {
		// The player is found by its position tag, and ResumeGame moves and controls this object.
		player=GameObject.FindGameObjectWithTag(Constants.TAG_PLAYER_POSITION);
	
	 }
	public IEnumerator AnimateConversation()
	{
        Joystick.GetComponent<CNJoystick>().enabled = false;
        Joystick.GetComponent<CNJoystick>().Disable();
		if(Message.Length>0){
		int i=1;
		// The whole message takes about five seconds to type. For example, 20 characters gives
		// 0.25 s per character.
		float deltaForText=5f/Message.Length;
		while(i<=Message.Length)
		{
            // The shown prefix grows one character at a time until it is the full message.
            textmesh.text = Message.Substring(0, i++);
			yield return new WaitForSeconds(deltaForText);
		}
		yield return new WaitForSeconds(deltaForText);
		}
		else{
			textmesh.text=string.Empty;
		} 
		}
	
	 public IEnumerator StartConversation()
	 {
		yield return new WaitForSeconds(1f);
		this.gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0,false,0);
		StartCoroutine(AnimateConversation());
	}
	
	private void ResumeGame()
	{
        GameObject lockedDoor = GameObject.FindGameObjectWithTag("LockedDoor");
        lockedDoor.GetComponent<Rigidbody>().constraints= RigidbodyConstraints.None;
        this.gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1,false,0);
		LeanTween.moveLocalX(player,140f,2f).setOnComplete(enablePlayerMovement);
		 // The controller is switched off and Translate is set to 3 for the scripted walk.
		 // enablePlayerMovement turns it back on when the tween completes.
		 player.GetComponentInChildren<Controller3DExample>().enabled=false;
		player.GetComponentInChildren<Animator>().SetFloat("Translate", 3);
	}
	public void enablePlayerMovement()
	{
		player.GetComponentInChildren<Controller3DExample>().enabled=true;
        Joystick.GetComponent<CNJoystick>().enabled = true;
        Joystick.GetComponent<CNJoystick>().Enable();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
