// Stand-ins of the ad service and the leaderboard service, not the services: there is no network
// or account here, so each request prints one line saying what was asked for.
using System;
using UnityEngine;

// Found as "Ads" and as "HeyZap".
[Serializable]
public class Ad_Service : MonoBehaviour
{
    public virtual void Banner_Show() => print("ad: banner asked for");
    public virtual void Show() => print("ad: interstitial asked for");
}

// Found as "GPGS".
[Serializable]
public class Leaderboard_Service : MonoBehaviour
{
    public virtual void Ranking() => print("leaderboard: ranking asked for");
    public virtual void ShowLeaderBoard() => print("leaderboard: leaderboard asked for");
}
