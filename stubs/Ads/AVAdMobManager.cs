// Stand-in for the AdMob plug-in's manager: no ad service is reached. An interstitial that is
// asked for is ready at once, and showing an ad prints it.
using UnityEngine;

public class AVAdMobManager
{
    public static readonly AVAdMobManager Instance = new AVAdMobManager();

    bool interstitialReady;

    public void CreateAdMobInterstitials()
    {
        interstitialReady = true;
    }

    public bool IsAdMobInterstitialReady()
    {
        return interstitialReady;
    }

    /// <summary>
    /// Shows the interstitial and asks for the next.
    /// </summary>
    public void ShowAbMobIntersitial()
    {
        Debug.Log("AdMob: interstitial shown");
        interstitialReady = false;
        CreateAdMobInterstitials();
    }

    public void ShowBanner()
    {
        Debug.Log("AdMob: banner shown");
    }
}
