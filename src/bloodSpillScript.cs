/*
 * Hides the blood spill at start by scaling it to zero. After spillBloodHandler is called, it
 * waits one second, then grows the spill to a random 0.7 to 1.1 on each axis over 3 to 6 seconds.
 */
using UnityEngine;
using System.Collections;

public class bloodSpillScript : MonoBehaviour {
	public GameObject bloodSpill;
	// Use this for initialization
	void Start () {
		this.bloodSpill.transform.localScale=Vector3.zero;
	}
	
	public void spillBloodHandler(){
		StartCoroutine(spillBlood());
	}
	public IEnumerator spillBlood(){
		yield return new WaitForSeconds(1f);
		Vector3 scaleTo=new Vector3(UnityEngine.Random.Range(0.7f,1.1f),UnityEngine.Random.Range(0.7f,1.1f),UnityEngine.Random.Range(0.7f,1.1f));
		LeanTween.scale(bloodSpill,scaleTo,UnityEngine.Random.Range(3f,6f));
	}
}
