using UnityEngine;

/// <summary>
/// The type of a private AIController field that nothing sets or reads; guards shoot through
/// FireController.
/// </summary>
public class EnemyShooting : MonoBehaviour {
}
