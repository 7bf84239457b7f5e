using UnityEngine;

public class maintainLocalScale : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        // Forces the local scale back to 2.4 on every frame, overriding any other scaling.
        gameObject.transform.localScale = new Vector3(2.4f, 2.4f, 2.4f);
    }
}
