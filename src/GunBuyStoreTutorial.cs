using UnityEngine;

/// <summary>
/// The store tutorial's pointer at episode 1's start button; Sniper3DLevelManager stops its tweens
/// when Play is pressed.
/// </summary>
public class GunBuyStoreTutorial : MonoBehaviour
{
    public GameObject StartButtonEp1;
}
