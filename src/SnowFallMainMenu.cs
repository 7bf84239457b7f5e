/*
 * Once per frame, via a self-restarting coroutine, sets the vertical texture offset to total game
 * time times scrollSpeed, e.g. -0.5 per second by default.
 */
using UnityEngine;
using System.Collections;

public class SnowFallMainMenu : MonoBehaviour
{

	public Renderer rend;
	public float scrollSpeed = -0.5f;

	void Start ()
	{
		StartCoroutine (RotateConverBelt ());

	}

	void Update ()
	{
	}

	public IEnumerator RotateConverBelt ()
	{
		yield return new WaitForEndOfFrame ();
		// Because the offset is derived from Time.time, not accumulated, it cannot drift.
		float offset = Time.time * scrollSpeed;
		rend.material.SetTextureOffset ("_MainTex", new Vector2 (0f, offset));

		StartCoroutine (RotateConverBelt ());
	}
	
}
