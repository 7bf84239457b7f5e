using UnityEngine;

/// <summary>
/// To make an explosion explode.
/// </summary>
[RequireComponent(typeof(Collider))]

public class ClickOrTapToExplode : MonoBehaviour {
	
	/// <summary>
	/// Take action after every frame.
	/// </summary>
	void Update () {
		// Check for touch input.
		foreach(Touch t in Input.touches)
		{
			// Only new touches count, so a held finger does not fire again.
			if (t.phase == TouchPhase.Began) 
			{
				// Needs a camera tagged MainCamera.
				Ray raycast = Camera.main.ScreenPointToRay(t.position);
				
				RaycastHit raycastHit;
				if (Physics.Raycast (raycast, out raycastHit)) 
				{
					if ((raycastHit.collider == GetComponent<Collider>()))
					{
						StartExplosion ();
						break;
					}   
				}  
			}

		}
		
	}
	
	void StartExplosion () {
		// Destroy only takes effect at the end of the frame, so this object and its children still
		// receive Explode.
		BroadcastMessage("Explode");
		Destroy(gameObject);
	}
}
