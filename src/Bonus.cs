/*
 * Holds a pickup's type and amount; giveBonus, reached by message, passes the value to the HUD
 * handler for that type and then destroys the pickup.
 */
using UnityEngine;

public class Bonus : MonoBehaviour {
	public BonusType bonusType;
	public int value;
	HudScript hud;
	bool isBonusAwarded;

	public enum BonusType
	{
		TIME, HEALTH, CASH, NONE
	}

	// Use this for initialization
	void Start () {
		hud = FindObjectOfType<HudScript> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void giveBonus()
	{
		Constants.gotGift=true;
		// NONE goes to the default branch, so only the gift flag is set before the object is
		// destroyed.
		if (!isBonusAwarded) 
			switch (bonusType) 
			{
			case BonusType.CASH:
				hud.onCashPicked (value);
				break;
			case BonusType.HEALTH:
				hud.onHealthPicked (value);
				break;
			case BonusType.TIME:
				hud.onTimePicked (value);
				break;
			default:
				break;
			}
		isBonusAwarded = true;
		Destroy (this.gameObject);
	}
}
