// Stand-in for the GameAnalytics service (GameAnalyticsSDK) and the game's GAManager wrapper around
// it: events are not sent anywhere; each one is logged.
using GameAnalyticsSDK;
using UnityEngine;

namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus { Start }
}

public class GAManager : SingeltonBase<GAManager>
{
    public void LogDesignEvent(string eventName) { Debug.Log("Analytics: design event " + eventName); }

    public void LogProgressionEvent(GAProgressionStatus status, string progression1, string progression2, string progression3, int score)
    {
        Debug.Log("Analytics: progression " + status + " " + progression1 + ":" + progression2 + ":" + progression3 + " score " + score);
    }
}
