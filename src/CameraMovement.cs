using UnityEngine;

/// <summary>
/// The third camera option of CameraSelection; no game mode picks it, so it holds nothing.
/// </summary>
public class CameraMovement : MonoBehaviour {
}
