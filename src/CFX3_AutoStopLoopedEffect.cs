using UnityEngine;

[RequireComponent (typeof(ParticleSystem))]
public class CFX3_AutoStopLoopedEffect : MonoBehaviour
{

	public float effectDuration = 2.5f;
	private float d;
	
	/// <summary>
	/// Resetting on enable lets a pooled effect run its full duration again.
	/// </summary>
	private void OnEnable ()
	{
		d = effectDuration;
	}
	
	private void Update ()
	{
		if (d > 0) {
				
			d -= Time.deltaTime;
			if (d <= 0) {
				// Stop(true) also stops child systems; particles already emitted finish normally.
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
