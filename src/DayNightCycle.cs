using UnityEngine;

/// <summary>
/// The scene's day and night slot of StickManSpawnManager; levels have no cycle, so it holds nothing.
/// </summary>
public class DayNightCycle : MonoBehaviour {
}
