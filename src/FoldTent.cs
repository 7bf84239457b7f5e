/*
 * Folds the object tagged RemoveTent and then alerts all AI bots. FoldIt starts ReduceZ, which
 * shrinks the z scale by 0.05 every 0.1 seconds until it drops to z_threshold. ReduceXY then
 * shrinks x and y the same way. Two seconds later, PerformAlarmAction raises each bot's
 * runThreshold and alert flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FoldTent : MonoBehaviour {

	public float x_threshold = 0.1f;
	public float y_threshold = 0.1f;
	public float z_threshold = 0.1f;

	// Use this for initialization
	void Start () {
		
	}
	
	public void FoldIt()
	{
		// An object with this tag must exist, otherwise tent is null and reading its transform
		// throws.
		GameObject tent = GameObject.FindGameObjectWithTag("RemoveTent");

		StartCoroutine(ReduceZ(tent.transform));
	}


	IEnumerator ReduceZ(Transform tent_t)
	{
		float z = 1.0f;

		// z starts at 1 only so the loop is entered. With a scale of 1.0 and a threshold of 0.1,
		// this takes about 18 steps, roughly 1.8 seconds.
		while(z > z_threshold)
		{
			z = tent_t.localScale.z;
			z = z - 0.05f;
			tent_t.localScale = new Vector3(tent_t.localScale.x, tent_t.localScale.y, z);

			yield return new WaitForSeconds(0.1f);
		}

		StartCoroutine(ReduceXY(tent_t));

	}

	IEnumerator ReduceXY(Transform tent_t)
	{
		float x = 1.0f;
		float y = 1.0f;


		// The loop stops once either x or y reaches its threshold, so the other axis can stay
		// larger.
		while(x > x_threshold && y > y_threshold)
		{
			x = tent_t.localScale.x;
			x = x - 0.05f;
			y = tent_t.localScale.y;
			y = y - 0.05f;
			tent_t.localScale = new Vector3(x, y, tent_t.localScale.z);

			yield return new WaitForSeconds(0.1f);
		}

		Invoke("PerformAlarmAction",2f);

	}

	private void PerformAlarmAction()
	{
		AIController[] bots = FindObjectsOfType<AIController>();
		foreach (AIController bot in bots)
		{
			bot.runThreshold = 100f;
			bot.isAlert = true;
		}

	}

	
	// Update is called once per frame
	void Update () {
		
	}
}
