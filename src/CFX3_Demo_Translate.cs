/*
 * Gives the object a random starting rotation, masked per axis by the rotation vector, then moves
 * it every frame along its local axis at speed units per second.
 */
using UnityEngine;

public class CFX3_Demo_Translate : MonoBehaviour
{
	private Vector3 dir;

	public float speed = 30f;
	public Vector3 rotation = Vector3.forward;
	public Vector3 axis = Vector3.forward;
	
	public bool gravity;

	// Use this for initialization
	private void Start ()
	{
		dir = new Vector3(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f));
		// Scale multiplies component by component, so with the default forward vector (120, 45,
		// 300) becomes (0, 0, 300).
		dir.Scale(rotation);

		transform.localEulerAngles = dir;
	}
	
	// Update is called once per frame
	private void Update ()
	{
		transform.Translate (axis * speed * Time.deltaTime, Space.Self);
	}
}
