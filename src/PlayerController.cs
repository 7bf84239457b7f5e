using UnityEngine;

/// <summary>
/// The player controller slot of the result screen (LevelWinFail.ControlScript); it holds nothing.
/// </summary>
public class PlayerController : MonoBehaviour {
}
