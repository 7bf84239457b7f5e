/*
 * A door body that ignores collisions with up to two assigned wall colliders. On its first hit by
 * an enemy-tagged object, it frees every Rigidbody constraint so the door can swing and fall.
 */
using UnityEngine;

public class Door : MonoBehaviour {

	// Use this for initialization
	bool is_guard_collide = false;
	public Collider wall;
	public Collider wall2;
	void Start () {
		if (wall != null) {
			Physics.IgnoreCollision(wall, GetComponent<Collider>());
		}
		if (wall2 != null) {
			Physics.IgnoreCollision(wall2, GetComponent<Collider>());
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void FixedUpdate(){

	}

	/// <summary>
	/// is_guard_collide makes the unlock happen once; later enemy hits change nothing.
	/// </summary>
	void OnCollisionEnter(Collision col){
		if (!is_guard_collide) {
			if (col.collider.gameObject.tag == Constants.TANK3D_TAG_ENEMY) {
					GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
					is_guard_collide = true;
			}
		}
	}
}
