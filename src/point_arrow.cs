using UnityEngine;

public class point_arrow : MonoBehaviour
{
    public bool isforall;
	// Use this for initialization
	void Start () {

        // The arrow bobs only on level 2 or when isforall is set; otherwise it hides itself.
        if (Constants.Selected_Level == 2 || isforall)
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
