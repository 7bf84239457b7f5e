/*
 * Exposes one inspector setting, a light count limited to zero through five.
 */
using UnityEngine;

public class LightsSpawner : MonoBehaviour {

	[Range(0,5)]
	public int LightNumber = 1;



}
