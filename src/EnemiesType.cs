using UnityEngine;

/// <summary>
/// What kind of guard or civilian this is: AIController takes its speeds and ranges from here,
/// HealthController and KillBonusManager the way it is hit and dies.
/// </summary>
public class EnemiesType : MonoBehaviour {

	public float Acceleration = 8f;
	public float Shamble = 3.5f;
	public float AttackThreshHold = 2f;
	// Below 1, so a patrolling guard gets near enough to its points for EnemyPetrol to go on.
	public float NavAgentStoppingDistance = 0.5f;
	public bool is_firing, isHumanFearingAnimal, isScientist;
	public bool isCivilian, isMummy, isVampire, isSkeleton, MummyClothRemove;
}
