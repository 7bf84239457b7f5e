/*
 * After a random whole-second delay of 1 to 3 seconds, steps the light's intensity by 0.4 every
 * 0.1 seconds, changing direction at either end of its range.
 */
using UnityEngine;
using System.Collections;

public class LightBlinking : MonoBehaviour
{

	Light light;
	bool dimming = true;

	void Start ()
	{
		
		light = transform.GetComponent<Light> ();
		// The integer overload excludes its maximum, so 4 yields 1, 2 or 3.
		float time = Random.Range (1, 4);
		Invoke ("Delay", time);
	}

	
	void Update ()
	{



	}

	public void Delay ()
	{
		StartCoroutine (StartLightBlinking ());
	}

	public IEnumerator StartLightBlinking ()
	{
		yield return new WaitForSeconds (0.1f);
		if (dimming)
			light.intensity -= 0.4f;
		else
			light.intensity += 0.4f;

		if (light.intensity == 0)
			dimming = false;

		// At 2 or above, the light switches back to dimming and holds for an extra 0.3 seconds.
		// Each step then starts a fresh coroutine for the next one.
		if (light.intensity >= 2) {

			dimming = true;
			yield return new WaitForSeconds (0.3f);

		}
		StartCoroutine (StartLightBlinking ());

	}
}
