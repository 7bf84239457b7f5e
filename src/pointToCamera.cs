using UnityEngine;

public class pointToCamera : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
        // Sets world rotation back to identity on every frame, whatever the parent's rotation.
        transform.rotation = Quaternion.Euler(Vector3.zero);


    }
}
