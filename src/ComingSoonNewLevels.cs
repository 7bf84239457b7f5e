using UnityEngine;

public class ComingSoonNewLevels : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// Slides the message in and slides it out 3 s later.
	/// </summary>
	private void ShowComingSoonMsg()
	{
		gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0, false, 0);
		Invoke("HideComingSoonMsg", 3);
	}

	private void HideComingSoonMsg()
	{
		gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1, false, 0);
	}
}
