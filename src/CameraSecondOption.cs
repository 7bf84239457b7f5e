/*
 * Smoothly follows a target from an offset and turns toward it. setCamAngle rearranges the offset
 * for the selected camera angle. Each FixedUpdate eases the position toward target plus offset,
 * then uses the helper transform temp to work out a look-at rotation for the camera to ease into.
 */
using UnityEngine;

public class CameraSecondOption : MonoBehaviour
{
    public Vector3 offset;
    public Transform target;
    public float speed;
    public Transform temp;



    // Use this for initialization
    void Start()
    {

    }
    public void setCamAngle()
    {

        // Each branch swaps or negates parts of the current offset instead of setting fixed
        // values, so every call transforms the offset again. For example, (1,2,3) under LEFT_RIGHT
        // becomes (3,2,1).
        if (Constants.SelectedCamAngle == Constants.CAMERA_ANGLE.BACK_RIGHT || Constants.SelectedCamAngle == Constants.CAMERA_ANGLE.FORWARD)
        {
            this.offset = this.offset;
        }
        else if (Constants.SelectedCamAngle == Constants.CAMERA_ANGLE.BACKWARD)
        {
            this.offset = new Vector3(-this.offset.x, this.offset.y, this.offset.z);
        }
        else if (Constants.SelectedCamAngle == Constants.CAMERA_ANGLE.LEFT_RIGHT)
        {
            this.offset = new Vector3(this.offset.z, this.offset.y, this.offset.x);

        }
        else if (Constants.SelectedCamAngle == Constants.CAMERA_ANGLE.RIGHT_LEFT)
        {
            this.offset = new Vector3(this.offset.z, this.offset.y, -this.offset.x);
        }
    }

    void FixedUpdate()
    {
        // Lerp clamps deltaTime*speed to at most 1, so each step closes that fraction of the gap.
        transform.position = Vector3.Lerp(transform.position, target.position + offset, Time.deltaTime * speed);
        // temp is moved to the camera's position first, so its LookAt gives the rotation needed
        // from where the camera is now.
        temp.transform.position = transform.position;
        temp.LookAt(target);
        transform.rotation = Quaternion.Lerp(transform.rotation, temp.rotation, Time.deltaTime * speed);

    }
}
