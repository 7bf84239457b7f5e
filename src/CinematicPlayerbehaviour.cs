/*
 * Plays a fixed jail-escape cutscene on timers. Ambience switches sounds at 5.5 s. At 11 s the
 * character walks out (2 s), idles (2 s), walks to the policeman (2 s) and attacks (1 s). The CCTV
 * object then appears and, 1.5 s later, a 10 s run to the final destination begins. The walk and
 * run stages are LeanTween moves whose completion callbacks start the next stage. The pauses
 * between stages use Invoke with method names.
 */
using System.Collections;
using UnityEngine;

public class CinematicPlayerbehaviour : MonoBehaviour
{
	public Transform PoliceMan;

	public Transform outsidethejail;

	public NavMeshAgent agent;

	public Animator anim;

	public Transform Finaldestination;

	public GameObject CCTV;

	public AudioSource envsound1;

	public AudioSource envsound2;

	private void Start()
	{
		base.StartCoroutine(startBGAmbience());
		// CCTV is hidden here and only shown once the attack ends in StopAttack.
		CCTV.SetActive(false);
		base.Invoke("MoveOutOftheJail", 11f);
	}

	private IEnumerator startBGAmbience()
	{
		envsound1.Play();

		yield return new WaitForSeconds(5.5f);

		envsound1.Stop();
		envsound2.Play();
	}

	private void MoveOutOftheJail()
	{
		anim.SetInteger("State", 1);
		anim.SetFloat("Translate", 1f);
		// The target position is copied when the tween starts, so moving the marker later does not
		// change this walk.
		LeanTween.move(base.gameObject, outsidethejail.position, 2f).setOnComplete(idleOutSideThejail);
	}

	private void idleOutSideThejail()
	{
		anim.SetInteger("State", 1);
		anim.SetFloat("Translate", 0f);
		base.Invoke("movetowardPoliceman", 2f);
	}

	private void movetowardPoliceman()
	{
		LeanTween.move(base.gameObject, PoliceMan.position, 2f).setOnComplete(StartAttack);
		anim.SetInteger("State", 1);
		anim.SetFloat("Translate", 1f);
	}

	private void Update()
	{
	}

	public void StartAttack()
	{
		anim.SetFloat("Translate", 0f);
		anim.SetBool("Attacking", true);
		anim.SetInteger("AttackType", 0);
		base.Invoke("StopAttack", 1f);
	}

	public void StopAttack()
	{
		CCTV.SetActive(true);
		anim.SetBool("Attacking", false);
		base.Invoke("RunTowardFinalDestination", 1.5f);
	}

	public void RunTowardFinalDestination()
	{
		LeanTween.move(base.gameObject, Finaldestination.position, 10f).setOnComplete(ReachedAtFinalDestination);
		anim.SetInteger("State", 1);
		// Translate 5 drives the running blend, against 1 for walking and 0 for idle.
		anim.SetFloat("Translate", 5f);
	}

	public void ReachedAtFinalDestination()
	{
		anim.SetInteger("State", 1);
		anim.SetFloat("Translate", 0f);
	}
}
