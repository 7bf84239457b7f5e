using UnityEngine;

public class DestroyShells : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Every shell casing removes itself one second after spawning.
		Invoke("DestroyMe", 1.0f);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void DestroyMe()
	{
		Destroy(this.gameObject);
	}
}
