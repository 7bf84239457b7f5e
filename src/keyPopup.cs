/*
 * Shows a key hint when the player enters this trigger: Start copies msg into the TextMesh, and
 * entry starts the icon's looping pulse and shows the message and hand.
 */
using UnityEngine;

public class keyPopup : MonoBehaviour {

    public TextMesh keymsg;
    public GameObject keyicon;
    public bool Destroyable;
    public int msgLevel;
    public string msg;
    public GameObject HandAnim;
    private bool firsttime = true;

    // Use this for initialization
    void Start () {
        keymsg.text = msg;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER))
        {
            // The hint fires only on the level given by msgLevel, only while the message is
            // hidden, and only before Constants.firsttimedoorunlocked is set; HideKeyAndGernadeMsg
            // then stops the pulse and hides both after five seconds.
            if ((Constants.Selected_Level == msgLevel) && !keymsg.gameObject.activeSelf && !Constants.firsttimedoorunlocked)
            {
                iTween.ScaleTo(keyicon, iTween.Hash("scale", new Vector3(.60f, .60f, .60f), "time", .3f, "islocal", true, "isloop", true, "looptype", iTween.LoopType.pingPong));
                keymsg.gameObject.SetActive(true);
                HandAnim.SetActive(true);
                Invoke("HideKeyAndGernadeMsg",5f);
            }
        }


    }
    void HideKeyAndGernadeMsg() {
        iTween.Stop(keyicon);
        HandAnim.SetActive(false);
        keymsg.gameObject.SetActive(false);
    }

}
