/*
 * Carries one inspector-set count, levelsToUnlock, defaulting to ten.
 */
using UnityEngine;

 public class ChaptersInfo : MonoBehaviour
{
	public int levelsToUnlock = 10;
}
