/*
 * Eases the camera's position and rotation toward Target on each physics step, closing a
 * deltaTime-times-speed fraction of the gap each time.
 */
using UnityEngine;

public class CameraSmoothPos : MonoBehaviour
{

    public Transform Target;
    public float speed;



    // use this for initialization
    void Start()
    {

    }



    void FixedUpdate()
    {

        transform.position = Vector3.Lerp(transform.position, Target.position, Time.deltaTime * speed);

        transform.rotation = Quaternion.Lerp(transform.rotation, Target.rotation, Time.deltaTime * speed);

    }
}
