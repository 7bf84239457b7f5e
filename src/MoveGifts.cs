/*
 * Every frame, a self-restarting coroutine moves the object toward target.
 */
using UnityEngine;
using System.Collections;

public class MoveGifts : MonoBehaviour {

	public GameObject target;
	private float distance;
	
	void Start () {

		StartCoroutine(MoveGift());
	}
	
	void Update () {
	
	}

	public IEnumerator MoveGift(){
		yield return new WaitForEndOfFrame ();
		distance = Vector3.Distance (transform.position, target.transform.position);
		// Multiplying the fraction 0.3/distance by distance gives a step of 0.3 times deltaTime,
		// i.e. about 0.3 units per second regardless of range.
		transform.position = Vector3.Lerp (transform.position, target.transform.position, (0.3f/distance) * Time.deltaTime);


		StartCoroutine (MoveGift ());
	}
}
