using UnityEngine;

/// <summary>
/// The HUD under its old name, as older scripts find it on the "Hud" object: the same component
/// answers both names. It adds the critical-shot banner and an ending that says whether it is won.
/// </summary>
public class HudScript_old : HudScript {

	public GameObject CriticalShot;

	public void lvlComplete (bool isWon) {
		if (isWon) {
			lvlComplete();
		} else {
			gameOver();
		}
	}
}
