/*
 * At start, activates a random number of the prisoner objects, or all of them for cinematics, and
 * sets each one's animation and locks its door.
 */
using UnityEngine;

public class InmateController : MonoBehaviour {

	public GameObject[] prisoners;
	private int enabledInmates;
	public bool isCinematics;
	// Use this for initialization
	void Start () {
		// The integer Random.Range excludes its upper bound. With 4 prisoners this picks 1 to 3,
		// so never all of them.
		enabledInmates=Random.Range(1,prisoners.Length);
		if(isCinematics)
		{
			enabledInmates=prisoners.Length;
		}
		int randomInmate=0;
		int count=0;
		// An already active prisoner is drawn again, so each one is counted only once.
		while(count<enabledInmates)
		{
			randomInmate=Random.Range(0,prisoners.Length);
			if(!prisoners[randomInmate].activeInHierarchy)
			{
				prisoners[randomInmate].SetActive(true);
				prisoners[randomInmate].GetComponent<Inmates>().setAnimation();
				prisoners[randomInmate].GetComponent<Inmates>().lockDoor();
				count++;
			}
		}
	 }
	
	// Update is called once per frame
	void Update () {
	
	}
}
