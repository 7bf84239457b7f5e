/*
 * Each enable schedules this splat to be recycled after recycleTime seconds, so reused splats
 * restart the timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class BloodSplatterStickMan : MonoBehaviour {
	public float recycleTime;

	public void OnEnable()
	{
		Invoke ("recycleSplat", recycleTime);
	}
	void recycleSplat()
	{
		this.Recycle<BloodSplatterStickMan> ();
	}
}
