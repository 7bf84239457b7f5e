/*
 * After a random start delay, bobs a navmesh agent's base offset between lowerLimit and upperLimit
 * by 0.02 per frame, pausing 1.5 to 2.5 seconds at each end. Once the AI controller reports alert,
 * the height is set to 2.5 and the bobbing ends.
 */
using UnityEngine;
using System.Collections;

public class GhostAirMovement : MonoBehaviour
{
	public float upperLimit;
	public float lowerLimit;
	AIController aiController;
	NavMeshAgent ghostAgent;
	bool allowToMove = true;
	void Start ()
	{
		
		ghostAgent = GetComponent<NavMeshAgent> ();
		aiController = GetComponent<AIController> ();
		StartCoroutine (MoveUpDown ());
	}

	void Update ()
	{

	}

	IEnumerator MoveUpDown ()
	{
		yield return new WaitForSeconds (Random.Range (0.5f, 2.5f));
		while (allowToMove) {
			while (ghostAgent.baseOffset < upperLimit) {
				if (aiController.isAlert) {
					// When alert, height is set to 2.5 and the bobbing stops there.
					ghostAgent.baseOffset = (2.5f);
					allowToMove = false;
					yield return null;
					break;
				}
				ghostAgent.baseOffset += (0.02f);
				yield return new WaitForEndOfFrame ();
			}
			yield return new WaitForSeconds (Random.Range (1.5f, 2.5f));
			// The break leaves only the current inner loop; the outer loop still runs its
			// remaining pauses and ends when it next checks allowToMove.
			while (ghostAgent.baseOffset > lowerLimit) {
				if (aiController.isAlert) {
					ghostAgent.baseOffset = (2.5f);
					allowToMove = false;
					yield return null;
					break;
				}
				ghostAgent.baseOffset -= (0.02f);
				yield return new WaitForEndOfFrame ();
			}
			yield return new WaitForSeconds (Random.Range (1.5f, 2.5f));
		}
		yield return null;
	}



}
