// stand-in for the Play Games leaderboard component: no Google Play Games here, it records the scores reported
using System.Collections.Generic;
using UnityEngine;

public class GPS : MonoBehaviour
{
    public List<float> scores = new List<float>();

    public void UpdateLeaderboardForID(float score)
    {
        scores.Add(score);
    }
}
