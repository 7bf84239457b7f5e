using UnityEngine;

public class level7EscapePoint : MonoBehaviour {

    public GameObject EscapePoint;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Called from outside to reveal the escape point object.
    /// </summary>
    public void EnableEscapePoint()
    {
        EscapePoint.SetActive(true);
    }




}
