using UnityEngine;

/// <summary>
/// Touching the cash removes it and alerts the civilian nearest to it.
/// </summary>
public class GetCash : MonoBehaviour {

	public GameObject parent;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag (Constants.TANK3D_TAG_PLAYER)) {
			// Turns the collider off first so the theft triggers only once.
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			GameObject[] civilians = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_CIVILIAN);
			// Civilians further than 9999 units are never chosen.
			float shortest = 9999f;
			float dist = 0;
			GameObject selected = null;
			if (civilians.Length > 0) {  //if the level doesnt have any civilians, "selected" stays null
				for (int i = 0; i < civilians.Length; i++) {
					dist = Vector3.Distance(civilians[i].transform.position, parent.transform.position);
					if (dist < shortest) {
						shortest = dist;
						selected = civilians[i];
					}
				
				}
				if (selected != null)
				{
					// The nearest civilian must have CivilianAI.
					selected.GetComponent<CivilianAI>().SomeThingIsStolen();
				}
			
			}

			// The parent is destroyed even when no civilian exists.
			Destroy (parent);
		}
	}
}
