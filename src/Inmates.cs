/*
 * Gives an inmate a random animation state, and can freeze its door's rigidbody in place.
 */
using UnityEngine;

public class Inmates : MonoBehaviour {

	public GameObject door;
	public int x;
	public Animator anim;
	// Use this for initialization
	void Start () {
	
		setAnimation();
		}
	void Update () {

	}
	public void lockDoor()
	{
		if(door!=null){
			door.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
		}
	}

	public void  setAnimation(){

		// The integer Random.Range excludes 3, so State is always 1 or 2.
		x=Random.Range(1,3);
		anim.SetInteger("State",x);
	}
}
