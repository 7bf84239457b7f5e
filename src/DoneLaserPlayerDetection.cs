using UnityEngine;

/// <summary>
/// Empty hooks; the fence does no player detection here.
/// </summary>
public class DoneLaserPlayerDetection : MonoBehaviour
{

    private GameObject player;

    private void Awake()
    {
    }
    private void OnTriggerStay(Collider other)
    {
    }
}
