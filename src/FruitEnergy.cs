using UnityEngine;

/// <summary>
/// Health a picked-up coin or fruit gives back to the player (BonusPickup.RefillEnergy).
/// </summary>
public class FruitEnergy : MonoBehaviour {

	public float energyValue = 10f;
}
