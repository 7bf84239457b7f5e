/*
 * Drop_time seconds after the player enters its trigger, frees the child "drop_tile" rigidbody
 * vertically. It disables this trigger, cancels this object's tweens and unparents any "Fighter"
 * child. Each entry before the drop schedules another call.
 */
using UnityEngine;

public class drop_tiles : MonoBehaviour {

	public float drop_time;
	public float destroy_time;

	void OnTriggerEnter(Collider other){
		if (other.tag == Constants.TANK3D_TAG_PLAYER) {
			Invoke ("drop_tile_fn", drop_time);
		}
	}

	void drop_tile_fn(){
		GameObject dropTile = transform.FindChild ("drop_tile").gameObject;
		// Only the Y-position freeze bit is cleared; the other constraints stay as set.
		dropTile.GetComponent<Rigidbody> ().constraints &= ~RigidbodyConstraints.FreezePositionY;
		GetComponent<Collider> ().enabled = false;
		LeanTween.cancel (gameObject);
		Transform fighterTransform = transform.FindChild ("Fighter");
		if (fighterTransform != null) {
			fighterTransform.parent = null;
			// The standing flag is cleared only when a Fighter was found riding the tile.
			Constants.StandingOnTiles = false;
		} 
	}

}
