/*
 * Holds an editor-assigned array of interior objects; InteriorOff and InteriorOn iterate over its
 * length.
 */
using UnityEngine;

public class InteriorOnOff : MonoBehaviour
{
	
	public GameObject[] allInteriors;

	void Start ()
	{

	}

	
	void Update ()
	{
	
	}

	public void InteriorOff ()
	{
		
		for (int a=0; a<allInteriors.Length; a++) {
		}
	}

	public void InteriorOn ()
	{
		
		for (int a=0; a<allInteriors.Length; a++) {
		}
	}

}
