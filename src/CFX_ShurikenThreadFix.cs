/*
 * On each enable, turns off emission for every particle system on or below this object, then one
 * frame later turns emission back on and plays each with its children.
 */
using UnityEngine;
using System.Collections;

public class CFX_ShurikenThreadFix : MonoBehaviour
{
	private ParticleSystem[] systems;
	
	private void OnEnable ()
	{
		systems = GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem ps in systems)
		{
			ps.enableEmission = false;
		}
		// Started by name, and each enable starts a new wait.
		StartCoroutine ("WaitFrame");
	}
	
	private IEnumerator WaitFrame ()
	{
		yield return null;
		foreach (ParticleSystem ps in systems)
		{
			ps.enableEmission = true;
			ps.Play (true);
		}
	}
}
