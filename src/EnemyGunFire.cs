using UnityEngine;

/// <summary>
/// Like EnemyShooting, only the type of an unused AIController field.
/// </summary>
public class EnemyGunFire : MonoBehaviour {
}
