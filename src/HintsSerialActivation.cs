using UnityEngine;

/// <summary>
/// On the "HintSerializer" object: the level's hints in the order they must be taken. Only the
/// current one is active; taking it, or solving it as the password panel does, moves on.
/// </summary>
public class HintsSerialActivation : MonoBehaviour {

	public HintDesc[] Hints = new HintDesc[0];
	public int currentHintnumber;

	void Update () {
		for (int i = 0; i < Hints.Length; i++) {
			Hints[i].IsAcTive = i == currentHintnumber;
		}
	}
}
