/*
 * Counts down effectDuration after each enable, then stops the particle system and its children
 * and disables any CFX3_Demo_Translate on the same object.
 */
using UnityEngine;

[RequireComponent (typeof(ParticleSystem))]
public class CFX3_AutoStopLoopedEffect : MonoBehaviour
{

	public float effectDuration = 2.5f;
	private float timeLeft;
	
	private void OnEnable ()
	{
		timeLeft = effectDuration;
	}
	
	private void Update ()
	{
		if (timeLeft > 0) {
				
			// The countdown runs only while timeLeft is positive, so the stop happens once per
			// enable.
			timeLeft -= Time.deltaTime;
			if (timeLeft <= 0) {
				GetComponent<ParticleSystem>().Stop (true);
				CFX3_Demo_Translate translateScript = this.gameObject.GetComponent<CFX3_Demo_Translate>();
				if(translateScript != null) 
				{
					translateScript.enabled = false;
				}
			}
		}
	}
}
