/*
 * Holds the settings for one bat spawn point. BatsSpawning spawns a bat at this object's position
 * and rotation, then copies many of these values onto the bat's health, AI, weapon and animation
 * components.
 */
using UnityEngine;

[System.Serializable]

public class BatData : MonoBehaviour {
	public float startingOffset = 5;
	public float defaultOffset = 1.2f;
	public float DownTime = 3;
	public string Target_Tag = "Fireman"; 
	public float health = 10;
	/// <summary>
	/// The damage value becomes both the weapon's hitDamage and the AI's bullet_damage.
	/// </summary>
	public float damage = 5;
	public Bonus.BonusType dropType = Bonus.BonusType.NONE;
	public int dropValue;
	public float dropIncPerc = 10;
	public bool is_firing_enemy = true;
	public float unfreezeTime = 7;
	public float runThreshold;
	public bool hasAlertAI;
	public Transform targetCellposition;
	public float ActivateAfter;
	public bool is_superMove_enemy = false;
	public bool is_need_to_chase = false;
	public bool is_TextureChangingEnemy = false;
	[Range(0,9)]
	public int TextureId = 0;
	public bool is_freeze_onStart;
	public bool is_relive_enemy;

	public EnemyDefualtAnimation AnimationState;

}
