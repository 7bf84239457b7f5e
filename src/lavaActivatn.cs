using UnityEngine;

/// <summary>
/// Enables this object's collider one second after start, only when the selected level matches
/// level.
/// </summary>
public class lavaActivatn : MonoBehaviour {


    public int level;

	// Use this for initialization
	void Start ()
    {
        Invoke("active_lava", 1f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}


    void active_lava()
    {
        if (Constants.Selected_Level == level)
        {
            gameObject.GetComponent<Collider>().enabled = true;
        }
    }


}
