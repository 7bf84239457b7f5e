using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The alarm heat: each guard in the player's circle (see CoolDownEnemyScript) that spots the
/// player raises it once by tempStep, and it cools down by coolPerSecond; tempBar shows it.
/// </summary>
public class CoolDown : MonoBehaviour {

	public Image tempBar;
	public float tempStep = 0.25f;
	public float coolPerSecond = 0.05f;
	float temp;

	public void TempUp_fn () {
		temp = Mathf.Min(1f, temp + tempStep);
	}

	void Update () {
		temp = Mathf.Max(0f, temp - coolPerSecond * Time.deltaTime);
		tempBar.fillAmount = temp;
	}
}
