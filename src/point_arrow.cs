using UnityEngine;

public class point_arrow : MonoBehaviour
{
    public bool isforall;
	// Use this for initialization
	void Start () {

        // The arrow bobs only on the fight tutorial or when isforall is set; else it hides itself.
        if (Constants.Selected_Level == Constants.fightTutorialLevel || isforall)
        {
            LeanTween.moveLocalY(this.gameObject, 1f, .75f).setLoopPingPong();
        }
        else
        {
            gameObject.SetActive(false);
        }

    }

    // Update is called once per frame
    void Update () {
		
	}
}
