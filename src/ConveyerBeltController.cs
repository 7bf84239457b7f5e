/*
 * Spawns TOTAL_POINT belt points, one every timer seconds, at luggagePintPos under
 * luggageGrandDaddy. Each point gets a random luggage item at even odds, except on level 10, where
 * every point gets one. AllowLuggage stores the bag on the point's CheckConveyerBeltIsEnpty
 * component and marks it not empty, which the bag pickup later reads.
 */
using System;
using UnityEngine;
using System.Collections;

public class ConveyerBeltController : MonoBehaviour {

	public float timer = 0.5f;

	public GameObject luggageGrandDaddy;
	public GameObject[] luggageList;
	public GameObject luggagePintPos;
	public GameObject pointPrefab;

	public int TOTAL_POINT = 16;
	private int count;
	// Use this for initialization
	void Start () {
		StartCoroutine (InstansiatePoint ());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator InstansiatePoint()
	{
		int i = 0;
		while (i < TOTAL_POINT) {
			yield return new WaitForSeconds (timer);

			GameObject point = Instantiate (pointPrefab, luggagePintPos.transform.position, Quaternion.identity) as GameObject;
			point.transform.SetParent (luggageGrandDaddy.transform, false);
			if (Constants.Selected_Level != 10)
			{
                // Integer Range(0, 10) returns 0 to 9, so 0 to 4 pass, a 5 in 10 chance.
                if (UnityEngine.Random.Range(0, 10) < 5)
                {
					AllowLuggage (point);
				}
			}
            else
            {
				AllowLuggage (point);
			}
			i++;

		}
	}

	public void AllowLuggage(GameObject parent)
	{
        // The index runs from 0 to 4, so luggageList needs at least five entries.
        int i = UnityEngine.Random.Range(0, 5);
		if (luggageList [i] != null) {
			GameObject luggage = Instantiate (luggageList [i], parent.transform.position, Quaternion.identity) as GameObject;
			luggage.transform.SetParent (parent.transform, true);

			parent.GetComponent<CheckConveyerBeltIsEnpty> ().child = luggage;
			parent.GetComponent<CheckConveyerBeltIsEnpty> ().isEmpty = false;
		}
	}
}
