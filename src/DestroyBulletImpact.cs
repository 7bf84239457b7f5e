using UnityEngine;

/// <summary>
/// Removes the impact effect two seconds after it appears.
/// </summary>
public class DestroyBulletImpact : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

		Invoke ("DestroyMe", 2f);

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void DestroyMe()
	{
		Destroy (gameObject);
	}
}
