using UnityEngine;

/// <summary>
/// Patrol points of a spawn marker; the spawners hand a non-empty list to the spawned guard's
/// EnemyPetrol.
/// </summary>
public class PetrolPositions : MonoBehaviour {

	public Transform[] PetrolPositionsList;
}
