/*
 * Every five seconds, re-rolls the snow's start size between 0.05 and 0.2 and its emission rate
 * between 50 and 70.
 */
using UnityEngine;
using System.Collections;

public class SnowFallRandomize : MonoBehaviour
{

	public ParticleSystem snow;
	public ParticleSystem fog;
	float snowDelay;
	float fogDelay;

	void Start ()
	{
		
		StartCoroutine (RandomizeSnow ());
	}

	
	void Update ()
	{



	}

	IEnumerator RandomizeSnow ()
	{
		yield return new WaitForSeconds (5f);
		// The integer overload excludes 71, so whole rates from 50 to 70 result.
		float rand = Random.Range (50, 71);
		float snowSize = Random.Range (0.05f, 0.2f);
		snow.startSize = snowSize;
		snow.emissionRate = rand;	
		StartCoroutine (RandomizeSnow ());
	}

	/// <summary>
	/// Does the same for fog, with whole emission rates from 1 to 7.
	/// </summary>
	IEnumerator RandomizeFog ()
	{
		yield return new WaitForSeconds (5f);
		float rand = Random.Range (1, 8);
		fog.emissionRate = rand;
		StartCoroutine (RandomizeFog ());
	}


}
