/*
 * Attaches the player to this escalator step when the player's foot enters it and no step is
 * occupied. It releases them on trigger exit, or once a polling coroutine finds the player more
 * than playerThreshold away. The waitForExit flag, cleared by an Invoke one second after
 * attaching, blocks both re-entry and exit handling during that second. isStepOccupied lives on
 * the shared Escalator, so only one step at a time holds the player.
 */
using UnityEngine;
using System.Collections;

public class EscalatorStepAction : MonoBehaviour {

	public float playerThreshold = 2f;
	public Escalator esc;

	private bool triggerLock;

	private bool trigEnter;

	private bool isCheckingDistance;

	private bool waitForExit;

	private void waitForExit_fn()
	{
		waitForExit = false;
	}

	/// <summary>
	/// isCheckingDistance prevents more than one distance check running at once.
	/// </summary>
	IEnumerator PlayerDistance()
	{
		if (!isCheckingDistance) {
			float dist = 0;
			isCheckingDistance = true;
			yield return new WaitForSeconds(0.5f);
			GameObject player = GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_PLAYER);

			// Polls every half second while the player stays attached; the loop ends when this
			// check or OnTriggerExit clears trigEnter. For example, with playerThreshold 2, a
			// player 2.5 units away is released on the next poll.
			while (trigEnter) {
				yield return new WaitForSeconds(0.5f);
				dist = Vector3.Distance(player.transform.position, this.gameObject.transform.position);
				Debug.LogError ("Distance: " + dist);
				if (dist > playerThreshold) {
					GameObject playerParent  = GameObject.FindGameObjectWithTag (Constants.TAG_PLAYER_POSITION);
					playerParent.transform.parent = null;
					esc.isStepOccupied = false;
					trigEnter = false;
				}
			}
			isCheckingDistance = false;
		}
	}
	private void OnTriggerEnter(Collider other)
	{

		if (other.CompareTag ("PlayerFoot") && !esc.isStepOccupied && !waitForExit)
		{
			GameObject player = GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_PLAYER);
			player.GetComponent<NavMeshAgent> ().enabled = false;
			GameObject playerParent  = GameObject.FindGameObjectWithTag (Constants.TAG_PLAYER_POSITION);
			playerParent.transform.SetParent (gameObject.transform);

			esc.isStepOccupied = true;
			trigEnter = true;
			waitForExit = true;
			// Clears waitForExit after one second, so the trigger exit that follows an attach does
			// not release the player at once; the distance check releases a player who has left.
			Invoke("waitForExit_fn", 1f);
			StartCoroutine(PlayerDistance());
		}
	}
    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("PlayerFoot") && esc.isStepOccupied && !waitForExit)
        {
            esc.isStepOccupied = false;
            trigEnter = false;
            GameObject playerParent = GameObject.FindGameObjectWithTag(Constants.TAG_PLAYER_POSITION);
            playerParent.transform.parent = null;
        }
    }
}
