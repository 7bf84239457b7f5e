/*
 * Drives an enemy's dodge. DodgingStart switches off all of the object's colliders and lets the
 * animation's root motion move it, and DodgingEnd restores both. DodgeHandling fires the "Dodge"
 * trigger and then waits two seconds.
 */
using UnityEngine;
using System.Collections;

public class EnemyController : MonoBehaviour {
		public bool isInsideDodgeArea;
	public Texture[] skins;
	public Renderer skin;
// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator DodgeHandling(){
		this.gameObject.GetComponent<Animator>().SetTrigger("Dodge");
		yield return new WaitForSeconds(2.0f);
	}
	public void DodgingStart(){
		disableCollider();
		this.gameObject.GetComponent<Animator>().applyRootMotion=true;
	}
	public void DodgingEnd(){
		enableCollider();
		this.gameObject.GetComponent<Animator>().applyRootMotion=false;
	}
	public void enableCollider(){
		// Every Collider component on this object is switched, triggers included.
		Collider[] cols=gameObject.GetComponents<Collider>();
		foreach (Collider col in cols) {
			col.enabled=true;
		}
		
	}
	public void disableCollider(){
		Collider[] cols=gameObject.GetComponents<Collider>();
		foreach (Collider col in cols) {
			col.enabled=false;
		}
	}
}
