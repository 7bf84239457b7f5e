/*
 * Counts hammer-prop hits on a door and breaks the door after HitCount of them. Each hit plays the
 * clip. HammerDoor-tagged doors also play the wood effect and open through the Animator, while
 * GlassDoor-tagged doors show crack effects and are then deactivated.
 */
using UnityEngine;

public class DoorBreakwithHammerhit : MonoBehaviour {
	public AudioClip audi;
	public int HitCount;
	public ParticleSystem WoodenDoorBreakEffect;
	public GameObject CrackedEffect1;
	public GameObject CrackedEffect2;
	int Count=0;
	Animator DoorAnim;

	// Use this for initialization
	void Start () {
		DoorAnim = gameObject.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter(Collider other){
		if (other.tag == Constants.TANK3D_TAG_HAMMER_Prop) {
			if (this.tag == Constants.HammerDoor) {
				WoodenDoorBreakEffect.Play ();
			}
			Count++;
			AudioSource.PlayClipAtPoint (audi, transform.position);
			// With HitCount 5, the first crack shows on hit 3, the second on hit 4, and hit 5
			// breaks the door.
			if ((HitCount - Count) == 2 && this.tag == Constants.GlassDoor) {
				CrackedEffect1.SetActive (true);
			}
			if ((HitCount - Count) == 1 && this.tag == Constants.GlassDoor) {
				CrackedEffect2.SetActive (true);
			}
			if (Count >= HitCount) {
				if (this.tag == Constants.HammerDoor) {
					DoorAnim.SetBool ("OpenDoor", true);
				} else if (this.tag == Constants.GlassDoor) {
					this.gameObject.SetActive (false);
				}
				// Removing the trigger box colliders stops later hits from counting.
				this.GetComponent<Rigidbody> ().constraints = ~RigidbodyConstraints.FreezeAll;

				BoxCollider[] colliders = GetComponents<BoxCollider> ();
				foreach (BoxCollider col in colliders) {

					if (col.isTrigger) {
						col.enabled = false;
					}
				}
			}
		}
	}
}
