using UnityEngine;

/// <summary>
/// Picks one idle variant 2 seconds after Start.
/// </summary>
public class DifferentIdleAnim : MonoBehaviour {

	public Animator anim;
	// Use this for initialization
	void Start () {
		Invoke ("SetIdleAnim",2f);
	}
	
	// Update is called once per frame
	void Update () {
	}

	void SetIdleAnim(){
		// Int Range excludes 3, so Translate is 0, 1 or 2.
		anim.SetFloat("Translate",Random.Range(0,3));
	}
}
