using System.Collections.Generic;
using UnityEngine;

public class PathGizmo : MonoBehaviour {

	public List<GameObject> path = new List<GameObject>();

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDrawGizmos() {
		for(int pt=0; pt<path.Count; pt++){
			// Each point from the second on gets a sphere and a line back to the previous point.
			// The first point gets no sphere, and no entry may be null.
			if (pt > 0) { 	
				Gizmos.color = Color.white; 	
				Gizmos.DrawSphere(path[pt].transform.position, 0.2f); 	
				Gizmos.DrawLine(path[pt-1].transform.position, path[pt].transform.position);
			}
		}
	}
}
