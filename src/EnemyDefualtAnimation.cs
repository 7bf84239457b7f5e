/*
 * Copies this enemy's inspector settings onto its AIController when setAnimation runs: the
 * line-of-sight object's active state, wait-to-attack, attacking-enemy and alert-all. It can also
 * set the NavMeshAgent base offset. If isInSomestate is set, it fires the one Animator trigger
 * picked by AnimationStates.
 */
using UnityEngine;

public class EnemyDefualtAnimation : MonoBehaviour {
	public bool AdjustOffSet;
	public float OffSet;
	public Animator anim;
	public AIController AI;
	public bool alertAll;
	public bool WaitToAttack;
	public bool isInSomestate;
	public bool isAttackingEnemy=true;
	public bool lineOfSight=true;
	public Animations_ AnimationStates;

	/// <summary>
	/// Each member maps to exactly one Animator trigger in setAnimation.
	/// </summary>
	public enum Animations_{
		Eating,
		Dancing,
		Idle,
		Swimming,
		SwimIdle,
		PunchingBag,
		Hunting,
		fishing,
		torture
		}
		// Use this for initialization
		void Start () {

		}
		
		// Update is called once per frame
		void Update () {

		}
		/// <summary>
		/// Some trigger names differ from the enum: Idle fires StandIdle, PunchingBag fires
		/// punchingBag and Hunting fires hunting. With isInSomestate false, no trigger is fired.
		/// </summary>
		public void setAnimation(){
		
		AI.lineofsight.SetActive (lineOfSight);
		AI.WaitForAttack = WaitToAttack;
		AI.isAttackingEnemy = isAttackingEnemy;
		AI.alertAll = alertAll;
		if(AdjustOffSet)
			gameObject.GetComponent<NavMeshAgent>().baseOffset= OffSet;
		if (isInSomestate) {
			switch (AnimationStates) {
			case Animations_.Eating:
				anim.SetTrigger ("Eating");
				break;
			
			case Animations_.Dancing:
				anim.SetTrigger ("Dancing");
				break;
			
			case Animations_.Idle:
				anim.SetTrigger ("StandIdle");
				break;
			
			case Animations_.SwimIdle:
				anim.SetTrigger ("SwimIdle");
				break;
			
			case Animations_.Swimming:
				anim.SetTrigger ("Swimming");
				break;
			
			case Animations_.PunchingBag:
				anim.SetTrigger ("punchingBag");
				break;
				
			case Animations_.Hunting:
				anim.SetTrigger ("hunting");
				break;

			case Animations_.fishing:
				anim.SetTrigger ("fishing");
				break;

			case Animations_.torture:
				anim.SetTrigger ("torture");
				break;
				
			}
		}
	}
}
