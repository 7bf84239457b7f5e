/*
 * Once callFunction turns true (checked once a second), moves CarCamera through the points array
 * in order. For each point it tweens the camera's local position and local rotation to the
 * point's, over that point's WayPoint.waitTime. It then polls every 0.1 s until the position
 * tween's completion callback, reachPoint, sets isPointReached. Only then does it go to the next
 * point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraMovement_new : MonoBehaviour
{
	public GameObject[] points;
	public GameObject CarCamera;
	bool reachDestination;
	public bool callFunction;
	bool isPointReached;
	// Use this for initialization
	void Start()
	{
		StartCoroutine(CameraMov());
	}

	// Update is called once per frame
	void Update()
	{

	}

	void moveCamera()
	{

	}

	void reachPoint()
	{
		isPointReached = true;
	}

	void lookAtTarget(Vector3 targetAngle, float time, bool isLocal, GameObject mainObject)
	{
		iTween.RotateTo(mainObject, iTween.Hash("rotation", targetAngle, "time", time, "islocal", isLocal));
	}

	IEnumerator CameraMov()
	{
		while (callFunction == false)
		{
			yield return new WaitForSeconds(1);
		}
		int count = 0;
		while (count < points.Length)
		{
			// The flag is cleared before each tween so that the previous point's completion does
			// not end the wait for this one at once.
			isPointReached = false;
			float time = points[count].GetComponent<WayPoint>().waitTime;
			LeanTween.moveLocal(CarCamera, points[count].transform.localPosition, time).setEase(LeanTweenType.linear).setOnComplete(reachPoint);
			lookAtTarget(points[count].transform.localEulerAngles, time, true, CarCamera);
			while (isPointReached != true)
			{
				yield return new WaitForSeconds(0.1f);
			}
			count++;
		}
	}
}
