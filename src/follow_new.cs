using UnityEngine;

/// <summary>
/// Chase camera behind the target, damping yaw and height.
/// </summary>
public class follow_new :MonoBehaviour 
    {
           
    /// <summary>
    /// Not used in this class.
    /// </summary>
    public static Vector3 old_rot;
	// The target we are following

	public Transform target;
	// The distance in the x-z plane to the target
	public float distance = 10.0f;
	// the height we want the camera to be above the target
	public float height = 3.0f;
	/// <summary>
	/// Higher damping values catch up faster. At 2 with 60 fps, each frame closes about 3% of the
	/// gap.
	/// </summary>
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	public int local_var_test;

	void Start () { local_var_test = 0; }
	
	void LateUpdate ()
	{
		// Early out if we don't have a target
		if (!target){
			return;}


		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;

		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		Vector3 Tpos = target.position;
		Tpos = target.position;
		// Places the camera distance units behind the target along the damped yaw.
		Tpos -= currentRotation * Vector3.forward * distance;
		
		Vector3 wpos = Tpos;
		wpos.y = currentHeight;	
		// The lerp uses Time.time, which passes 1 after the first second. From then on the camera
		// snaps to wpos every frame.
		transform.position = Vector3.Lerp(transform.position,wpos,Time.time);
	
		// Always look at the target
		transform.LookAt (target);
	}
}
