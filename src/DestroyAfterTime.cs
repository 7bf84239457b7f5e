using UnityEngine;
using System.Collections;

/// <summary>
/// Destroys a game object after certain time.
/// </summary>

public class DestroyAfterTime : MonoBehaviour {

    /// <summary>
    /// Seconds in scaled game time.
    /// </summary>
    public float waitTime;
	
	// Use this for initialization
	IEnumerator Start () {
	    yield return new WaitForSeconds(waitTime);
        Destroy(gameObject);
	}
}
