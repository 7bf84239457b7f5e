/*
 * Holds plain serialized settings with no behaviour of its own; StickManSpawnDef lists these
 * markers in its positions array, and each field is set per marker in the Inspector.
 */
using UnityEngine;

/// <summary>
/// A level's enemy marker: which enemy prefab stands here and how it is set up.
/// </summary>
public class LevelPositionData : MonoBehaviour {

	public enum PositionType { NORMAL, STANDINGANGRY }

	public int prefabID;
	public PositionType type;
	public float damage = 10;
	public float health = 100;
	public Bonus.BonusType dropType = Bonus.BonusType.NONE;
	public int dropValue;
	public float dropIncPerc = 10;
	public bool is_freeze_onStart, is_relive_enemy, is_superMove_enemy;
	public bool is_TextureChangingEnemy;
	/// <summary>
	/// Range only bounds the Inspector slider; a value assigned from code is not clamped.
	/// </summary>
	[Range(0,9)]
	public int TextureId;
	public float runThreshold = 4;
	public bool have_key, have_gift, have_card, have_gun, dropUniform;
	public bool is_firing_enemy;
	public float unfreezeTime = 7;
	public EnemyDefualtAnimation AnimationState;
	public bool hasAlertAI;
	public int aiID;
	/// <summary>
	/// Starts as an empty array, so an untouched marker gives an empty list rather than null.
	/// </summary>
	public int[] guardsIDs = new int[0];
	public bool canReportToGuards;
	public Transform targetCellposition;
	public bool is_Vampire;
	public int batCount = 2;
	public float ActivateAfter;
	public bool is_need_to_chase;
}
