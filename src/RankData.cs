/*
 * Fills one leaderboard row's three text fields; e.g. rank 3 and score 900 show "3." and "900". A
 * rank of -1 blanks the rank and score but keeps the name. A player row turns the name and score
 * green (0, 120, 47 on a 0–255 scale).
 */
using UnityEngine;
using UnityEngine.UI;

public class RankData : MonoBehaviour {
    public Text RankNumber;
    public Text Name;
    public Text Score;



    public void SetRankData(int rank, string name, int score, bool is_player)
    {
        if (rank != -1)
        {
            RankNumber.text = rank.ToString() + ".";
        }
        else
        {
            RankNumber.text = string.Empty;
        }
        Name.text = name;
        if (rank != -1)
        {
            Score.text = score.ToString();
        }
        else
        {
            Score.text = string.Empty;
        }
        if (is_player)
        {
            Color col = new Color(0, 120.0f / 255, 47.0f / 255, 1);
            Name.color = col;
            Score.color = col;
        }
    }
}
