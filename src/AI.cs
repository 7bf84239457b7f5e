using UnityEngine;

public class AI : MonoBehaviour {
	public Transform target;
	public UnityEngine.NavMeshAgent self;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Sets a new destination every frame to follow a moving target.
		self.destination = target.transform.position;
	}
}
