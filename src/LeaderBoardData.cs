/*
 * Holds the inspector-assigned RankData rows of a leaderboard panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeaderBoardData : MonoBehaviour {

	public RankData[] dataRows;

}
