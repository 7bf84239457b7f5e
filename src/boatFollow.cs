using UnityEngine;

/// <summary>
/// Sends the NavMeshAgent to the target's current position every frame.
/// </summary>
public class boatFollow : MonoBehaviour {

	public Transform target;
	NavMeshAgent agent; 
	// Use this for initialization
	void Start () {
		agent=this.GetComponent<NavMeshAgent>();
	}
	
	// Update is called once per frame
	void Update () {
		agent.SetDestination(target.position);
	}
}
