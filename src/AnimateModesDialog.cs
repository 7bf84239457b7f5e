/*
 * Each enable starts the three mode panel animations toward position 0 and schedules DisableSelf
 * to deactivate this dialog two seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimateModesDialog : MonoBehaviour {

	public AnimateTweenUsingPositionArray Surv;
	public AnimateTweenUsingPositionArray Esc;
	public AnimateTweenUsingPositionArray Riot;

	void OnEnable()
	{
		Surv.MoveToPostion (0, false, 0.5f);

		Esc.MoveToPostion (0, false, 0);

		Riot.MoveToPostion (0, false, 0.25f);
		this.Invoke ("DisableSelf", 2);
	}
	void Start () {
	
	}

	void Update () {
	
	}

	void DisableSelf()
	{
		this.gameObject.SetActive (false);
	}
}
