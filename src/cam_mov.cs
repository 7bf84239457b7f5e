using UnityEngine;

/// <summary>
/// Variant follow camera with eight height steps and no shortening of the overhead distance.
/// </summary>
public class cam_mov : MonoBehaviour {

	public float smooth=1.5f;
	public Transform player;
	Vector3 relCameraPos;
	float relCameraPosMag;
	Vector3 newPos;

	void Awake () {
		relCameraPos = transform.position - player.position;
		// Unlike DoneCameraMovement, the full offset length is the overhead height and the ray
		// length.
		relCameraPosMag = relCameraPos.magnitude;
		newPos = transform.position;
	}
	void FixedUpdate () {
		Vector3 pOne = player.position + relCameraPos;
		Vector3 pHigh = player.position + Vector3.up * relCameraPosMag;
		
		// Candidates run every 15% from the normal offset to straight overhead.
		Vector3[] checkPts = new Vector3[8];
		checkPts[0] = pOne;
		checkPts[1] = Vector3.Lerp (pOne,pHigh, 0.15f);
		checkPts[2] = Vector3.Lerp (pOne,pHigh, 0.30f);
		checkPts[3] = Vector3.Lerp (pOne,pHigh, 0.45f);
		checkPts[4] = Vector3.Lerp (pOne,pHigh, 0.60f);
		checkPts[5] = Vector3.Lerp (pOne,pHigh, 0.75f);
		checkPts[6] = Vector3.Lerp (pOne,pHigh, 0.90f);
		checkPts[7] = pHigh;
		
		for (int i = 0; i < checkPts.Length; i++) {
			if (ViewingPosCheck (checkPts[i])) {
				break;
			}
		}
		transform.position = Vector3.Lerp (transform.position, newPos, smooth * Time.deltaTime);
		SmoothLookAt ();
	}
	bool ViewingPosCheck (Vector3 checkPos) {
		RaycastHit hit;
		// Only an actual hit on the player's own transform counts. A miss or a hit on a child
		// collider is rejected, so newPos keeps the last place found (at first the camera's own).
		if (Physics.Raycast (checkPos, player.position - checkPos, out hit , relCameraPosMag))
		{
			if(hit.transform == player) {
				newPos = checkPos;
				return true;
			}
		}
		return false;
	}
	void SmoothLookAt () {
		Vector3 relPlayerPosition = player.position - transform.position;
		Quaternion lookAtRotation = Quaternion.LookRotation (relPlayerPosition, Vector3.up);
		transform.rotation = Quaternion.Lerp (transform.rotation, lookAtRotation, smooth * Time.deltaTime);
	}

}
