/*
 * Behaviourless marker; Communicator finds it among the player's children as the wrist.
 */
using UnityEngine;

public class Chest : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
