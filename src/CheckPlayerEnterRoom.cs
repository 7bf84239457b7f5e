/*
 * Wakes a room's monsters the first time the player enters its trigger on level levelToCome; on
 * any other level Start deactivates the object. Skeletons and zombies appear after one shared
 * random delay of 0.2 to 0.9 seconds, and the vampire wakes at once.
 */
using UnityEngine;

public class CheckPlayerEnterRoom : MonoBehaviour {
	public GameObject ZombieParent;
	public VampireComeOutFromCoffin vampireParent;
	public GameObject skeletonParent;
	public int levelToCome;

	// Use this for initialization
	void Start () {
		if (levelToCome != Constants.Selected_Level) {
			gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER) && Constants.Selected_Level == levelToCome)
		{
			// Disabling the collider makes the trigger fire only once.
			GetComponent<Collider>().enabled = false;

			float delayTime = Random.Range(0.2f, 0.9f);

			if (skeletonParent != null)
				Invoke("DelaySkeleton", delayTime);

			if (vampireParent != null)
				VampireWakeUp();

			if (ZombieParent!=null)
				Invoke("DelayZombie", delayTime);
		}
	}
	
	void DelaySkeleton()
	{
		skeletonParent.SetActive(true);
	}

	void VampireWakeUp(){
	
		StartCoroutine (vampireParent.VampireWakeUp ());
	}
	
	public void DelayZombie()
	{
		ZombieParent.SetActive(true);
	}
}
