using UnityEngine;

public class mainmenuPreviewer : MonoBehaviour
{
    public RacingGameKit.Race_Camera raceCam;

	// Use this for initialization
	void Start ()
    {
        // Requests ad data while the main menu loads; DynamicAds makes the same call with true.
        AVHouseAdManager.Manager.GetXMLFromServer(false);
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
