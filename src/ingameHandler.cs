/*
 * Shows an interstitial ad at most once every interstitialTime seconds. The counter adds frame
 * time until it reaches the limit, then stops growing while it waits for an ad to be ready. Once
 * an ad shows, the counter restarts from zero.
 */
using UnityEngine;

public class ingameHandler : MonoBehaviour
{
    public float interstitialTime = 60.0f;

    float countdown = 0.0f;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (countdown >= interstitialTime)
        {
            if (AVAdMobManager.Instance.IsAdMobInterstitialReady())
            {
                AVAdMobManager.Instance.ShowAbMobIntersitial();
                countdown = 0;
            }
        }
        else
        {
            countdown += Time.deltaTime;
        }
	}
}
