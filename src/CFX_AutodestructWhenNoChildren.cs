/*
 * Destroys its own game object as soon as its transform has no children left.
 */
using UnityEngine;

public class CFX_AutodestructWhenNoChildren : MonoBehaviour
{
	private void Update ()
	{
		if (transform.childCount==0)
		{
			Destroy (gameObject);
		}
	}
}
