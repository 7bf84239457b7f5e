/*
 * When the player enters this trigger, the object removes itself and can start a siren and a
 * pulsing red light. While the shared hint counter equals hintTarget, every AIController is set to
 * alert and chase.
 */
using UnityEngine;
using System.Collections;

public class PlayerStealGoods : MonoBehaviour {
	public int hintTarget;
	public bool allowVisualEffects;
	public Light directionalLight;
	public AudioSource siren;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerLevelEndEscape.HINT_COUNT == hintTarget) {
			AlertAllGuards ();
		}
	
	}
	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER)){
			if (allowVisualEffects) {
				// The coroutine runs on the player's component because coroutines stop when their
				// owner is destroyed, which happens on the next line.
				col.gameObject.GetComponent<MonoBehaviour>().StartCoroutine (VisualEffects ());
			}
			Destroy(this.gameObject);
		}
	}
	public IEnumerator VisualEffects(){
		siren.Play ();
		directionalLight.color = Color.red;
		// This loop never ends. Intensity climbs by 0.01 per frame up to 1, then falls to 0.5,
		// taking about 50 frames each way.
		while (true) {
			while (directionalLight.intensity < 1f) {
				directionalLight.intensity += 0.01f;
				yield return new WaitForEndOfFrame ();
			}
			yield return new WaitForEndOfFrame ();

			while(directionalLight.intensity > 0.5f){
				directionalLight.intensity -= 0.01f;
				yield return new WaitForEndOfFrame ();
			}
		}
	}
	public void AlertAllGuards(){
		AIController[] all_aiControllers = GameObject.FindObjectsOfType<AIController> ();
		for (int i = 0; i < all_aiControllers.Length; i++) {
			all_aiControllers [i].runThreshold = 100;
			all_aiControllers [i].isNeedToChase = true;
			all_aiControllers [i].isAlert = true;
		}
	}
}
