using UnityEngine;

public class WaterController : MonoBehaviour {
	public float damage = 3.0f;
	// Use this for initialization
	void Start () {
		
	}
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider col){
		// Every enemy the water touches must carry WaterChock, HealthController and Animator.
		// Damage is applied once per trigger entry, 3 by default.
		if (col.gameObject.tag.Equals (Constants.TANK3D_TAG_ENEMY)) {
			col.gameObject.GetComponent<WaterChock> ().PlayWaterSFX ();
			col.gameObject.GetComponent<HealthController> ().getHitWithDamage (damage,1,true);
			col.gameObject.GetComponent<Animator> ().SetTrigger ("hitWithWater");
		}
	}
}
