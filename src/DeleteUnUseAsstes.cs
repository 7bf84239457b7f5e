/*
 * Destroys its game object two and a half seconds after Start.
 */
using UnityEngine;

public class DeleteUnUseAsstes : MonoBehaviour
{
	
	void Start ()
	{

		Invoke("DeleteMe", 2.5f);
	}

	void Update ()
	{


	}

	public void DeleteMe()
	{
		Destroy(gameObject);
	}

}
