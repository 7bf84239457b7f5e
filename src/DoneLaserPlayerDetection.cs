using UnityEngine;

/// <summary>
/// A laser beam's (or a camera's view's) catch: while its trigger is on, a player inside it is
/// killed, which fails the level; the must-die tutorial notes that the player has died by a laser.
/// </summary>
public class DoneLaserPlayerDetection : MonoBehaviour
{

    private GameObject player;

    private void Awake()
    {
    }
    private void OnTriggerStay(Collider other)
    {
        if (other.CompareTag(Constants.TANK3D_TAG_PLAYER))
        {
            Constants.playerDieFromLaserFirstTimeTutorial = 1;
            HealthController health = other.GetComponent<HealthController>();
            health.getHitWithDamage(health.health, 0, false);
        }
    }
}
