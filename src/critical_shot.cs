using UnityEngine;

/// <summary>
/// Pulses a critical-hit marker each time it is shown.
/// </summary>
public class critical_shot : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnEnable()
	{
		// Skips starting a second tween if one is still running from a previous enable.
		if(!LeanTween.isTweening(this.gameObject))
		{
			LeanTween.scale(this.gameObject,new Vector3(1.41236f,1.41236f,1.41236f),0.5f).setLoopPingPong().setLoopCount(6);
		}
   }
}
