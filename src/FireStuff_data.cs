using UnityEngine;

/// <summary>
/// A level's fire marker: which of StickManSpawnManager.FireStuff to place here.
/// </summary>
public class FireStuff_data : MonoBehaviour {
	public int FireItemNumber;
}
