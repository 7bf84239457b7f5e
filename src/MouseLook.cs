/*
 * Rotates this object from mouse axes. MouseX yaws by the mouse delta times sensitivityX. MouseY
 * accumulates pitch clamped to minimumY–maximumY. MouseXAndY does both, rebuilding local Euler
 * angles each frame. When a Rigidbody is present, Start freezes its rotation so physics does not
 * fight the input.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour
{
	public enum RotationAxes
	{
		MouseXAndY,
		MouseX,
		MouseY
	}

	public MouseLook.RotationAxes axes;

	public float sensitivityX = 15f;

	public float sensitivityY = 15f;

	public float minimumX = -360f;

	public float maximumX = 360f;

	public float minimumY = -60f;

	public float maximumY = 60f;

	private float rotationY;

	private void Update()
	{
		if (this.axes == MouseLook.RotationAxes.MouseXAndY)
		{
			// Yaw is not stored, but read back from the current angle each frame and the mouse
			// delta added to it.
			float y = base.transform.localEulerAngles.y + Input.GetAxis("Mouse X") * this.sensitivityX;
			this.rotationY += Input.GetAxis("Mouse Y") * this.sensitivityY;
			// Pitch is kept in its own field so the clamp works on an unwrapped value. For
			// example, 55 plus a 1-unit move at sensitivity 15 gives 70, clamped to 60.
			this.rotationY = Mathf.Clamp(this.rotationY, this.minimumY, this.maximumY);
			// Pitch is negated, so a positive Mouse Y delta gives a negative x angle. Roll is
			// always zeroed.
			base.transform.localEulerAngles = new Vector3(-this.rotationY, y, 0f);
		}
		else if (this.axes == MouseLook.RotationAxes.MouseX)
		{
			base.transform.Rotate(0f, Input.GetAxis("Mouse X") * this.sensitivityX, 0f);
		}
		else
		{
			this.rotationY += Input.GetAxis("Mouse Y") * this.sensitivityY;
			this.rotationY = Mathf.Clamp(this.rotationY, this.minimumY, this.maximumY);
			base.transform.localEulerAngles = new Vector3(-this.rotationY, base.transform.localEulerAngles.y, 0f);
		}
	}

	private void Start()
	{
		if (base.GetComponent<Rigidbody>())
		{
			base.GetComponent<Rigidbody>().freezeRotation = true;
		}
	}
}
