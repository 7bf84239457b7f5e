using UnityEngine;

/// <summary>
/// The player's lift state for the level: the floor chosen, the floor it is on, and whether the
/// lift may be used.
/// </summary>
public class PlayerLiftController : MonoBehaviour {
	public string floorSelected;
	public string currentFloor;
	public bool useLiftAllow;
}
