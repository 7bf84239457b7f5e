/*
 * Blinks an array of lights, either one at a time in order every WaitValue seconds or by random
 * rolls. Start clears a flag for each light before picking a routine by the random setting.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// LightActive holds a flag per light, sized in Start.
/// </summary>
public class XmasLightBlinking : MonoBehaviour
{

	public GameObject[] Lights;

	public float WaitValue;
	public bool random;
	int roll;
	int step = 0;
	bool[] LightActive = new bool[11];
	bool Switch = true;

	void Start ()
	{
		LightActive = new bool[Lights.Length];
		for (int cnt = 0; cnt < Lights.Length; cnt++) {
			LightActive [cnt] = false;
		}
		if (random) {
			StartCoroutine (RandomLight ());
		} else {
			StartCoroutine (SequentialLight ());

		}
	}		

	void Update ()
	{
	}

	public IEnumerator SequentialLight ()
	{
		while (true) {
			// step grows without bound; the modulo keeps each index within the array.
			Lights [step % Lights.Length].SetActive (true);
			// (step + Length - 1) % Length is the previous index, e.g. step=0 with 5 lights turns off
			// index 4.
			Lights [(step + (Lights.Length - 1)) % Lights.Length].SetActive (false);
			step++;
			yield return new WaitForSeconds (WaitValue);
		}
	}

	public IEnumerator RandomLight ()
	{
		while (true) {
			roll = UnityEngine.Random.Range (0, 100);
			// Each step flips every flag together, so all flags stay equal. A light can therefore
			// turn on only every other step, and only when the roll is 31 to 99, which is 69 of
			// the 100 values. Otherwise the current light is turned off.
			if (roll > 30 && !LightActive [step % Lights.Length])
				Lights [step % Lights.Length].SetActive (true);
			else
				Lights [step % Lights.Length].SetActive (false);
			for (int j = 0; j < LightActive.Length; j++) {
				LightActive [j] = !LightActive [j];
			}
			step++;
			yield return new WaitForSeconds (WaitValue);		
		}	
	}

	/// <summary>
	/// Turns all lights on or off together every WaitValue seconds, starting with off since Switch
	/// begins true.
	/// </summary>
	public IEnumerator SwitchLights ()
	{
		while (true) {
			Switch = !Switch;
			for (int i = 0; i < Lights.Length; i++) {
				Lights [i].SetActive (Switch);
			}
			yield return new WaitForSeconds (WaitValue);		
		}	
	}



}
