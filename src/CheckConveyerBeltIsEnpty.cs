/*
 * Holds a child reference and an is-empty flag, which starts true.
 */
using UnityEngine;

public class CheckConveyerBeltIsEnpty : MonoBehaviour {
	public GameObject child;
	public bool isEmpty=true;
}
