/*
 * Shows a house ad as a texture on this object's mesh and opens the ad's link when clicked. Awake
 * registers for image-download events. Start shows the default icon, picks a starting slot and
 * requests ad data. Each downloaded slot whose name contains adSlotPrefix joins slotsList, and the
 * one matching slotIdReference gets loaded. Until an ad loads, Update retries by cycling through
 * slotsList. With autoIncrementAd, each Hide moves to the next numbered slot and saves that number
 * in PlayerPrefs.
 */
using UnityEngine;

public class DynamicAds : MonoBehaviour
{
    private MeshRenderer meshRender;
    private BoxCollider boxCollider;
    /// <summary>
    /// The last DynamicAds to run Awake; the static refreshAdvert acts on this one only.
    /// </summary>
    private static DynamicAds instance;
	
	//Set this to the default package for houseads.
	public string defaultPackage = "com.torriro.agr";

    public Texture2D defaultIcon;
    public string adSlotPrefix;
    /// <summary>
    /// Combined with AdPrefsPrefix to form the PlayerPrefs key, so separate ad objects keep
    /// separate saved slot numbers.
    /// </summary>
    public int uniqueDynamicAdId;
    public int nextHouseAdIncrement = 1;

    public bool loadedAd = false;
    public bool autoIncrementAd = false;

    public GameObject closeButton;
    public float scaleAd = 1.0f;
    
    public bool autoShowAd = true;
    /// <summary>
    /// A pending show request: AdvertIsAvailable reveals the ad on load only while this is set, and
    /// showing clears it.
    /// </summary>
    private bool showAd = false;
    public bool isFullScreen = false;
    private Vector3 normalScale;
    private Vector3 largeScale;

    //Fallback
    private System.Collections.Generic.List<string> slotsList = new System.Collections.Generic.List<string>();
    private string slotIdReference;
    public bool canUseFallback = true;
    /// <summary>
    /// Index into slotsList of the slot that reloadAdvert tried last.
    /// </summary>
    private int currentQueue = 0;
    /// <summary>
    /// Nesting depth of reloadAdvert, which re-enters itself through ReloadAdWithSlotId when a slot
    /// is unusable.
    /// </summary>
    private int reloadDepth = 0;

    private string url = string.Empty;

    /// <summary>
    /// Seconds until the first retry while nothing is loaded; Update resets it to 15 after each
    /// retry.
    /// </summary>
    private float waitTimer = 5.0f;

    //Prefix of the saved house ad index
    protected static string AdPrefsPrefix = "avasp";

    //Use this for initialization
    void Start()
    {
        loadedAd = false;
        showAd = autoShowAd;
        meshRender = GetComponent<MeshRenderer>();
        boxCollider = GetComponent<BoxCollider>();
        // Until an ad loads, a click opens defaultPackage.
        url = defaultPackage;
        loadTexture(defaultIcon);

        //Pick the starting slot
        if (autoIncrementAd)
        {
            // Uses the saved number, or the inspector value when no key exists; for example,
            // prefix "slot" with a saved 3 gives "slot3".
            nextHouseAdIncrement = PlayerPrefs.GetInt(AdPrefsPrefix + uniqueDynamicAdId, nextHouseAdIncrement);
            slotIdReference = adSlotPrefix + nextHouseAdIncrement;
        }
        else
        {
            slotIdReference = adSlotPrefix;
        }

        // Images arriving after this request reach AdvertImageDownloaded, which loads the ad once
        // its slot matches slotIdReference.
        AVHouseAdManager.Manager.GetXMLFromServer(true);

        Debug.Log(slotIdReference);
    }

    void Awake()
    {
        instance = this;
        AVHouseAdManager.Manager.advertImageDownloaded += AdvertImageDownloaded;
    }

    void Update()
    {
        if (!loadedAd)
        {
            if (waitTimer <= 0.0f)
            {
                reloadAdvert();
                // After the first 5-second wait, retries repeat every 15 seconds until loadedAd is
                // set.
                waitTimer = 15;
            }
            else
            {
                waitTimer -= Time.deltaTime;
            }
  
        }
    }

    #region Simple function calls

    public static void refreshAdvert()
    {
        if (instance != null)
        {
            instance.reloadAdvert();
        }
    }

    #endregion

    #region Advert Loading
    private void reloadAdvert()
    {
        // With an empty list nothing happens and the retry timer in Update simply fires again
        // later.
        // Each nested reload moves on at least one slot, so once the depth reaches the list's size
        // no slot in it can be shown and the retry timer takes over.
        if (slotsList.Count > 0 && reloadDepth < slotsList.Count)
        {
            reloadDepth++;
            // Steps one slot forward with wraparound; for example, with list [A, Fallback1, B] at
            // index 0 it moves to index 1, which names a fallback, so the next step lands on B at
            // index 2. Only one slot is skipped this way.
            currentQueue = (currentQueue + 1) % slotsList.Count;
            slotIdReference = slotsList[currentQueue];
			
            if (slotIdReference.Contains("Fallback"))
            {
                currentQueue = (currentQueue + 1) % slotsList.Count;
                slotIdReference = slotsList[currentQueue];
            }
            ReloadAdWithSlotId(slotIdReference);
            reloadDepth--;
        }
    }

    private void AdvertImageDownloaded(string slotName)
    {
        if (slotName.Contains(adSlotPrefix))
        {
            // Every matching download is appended, so a slot downloaded twice appears twice.
            slotsList.Add(slotName);
        }
        if (slotName == slotIdReference)
        {
            AdvertIsAvailable();
        }
    }
	
    private void loadTexture(Texture2D texture)
    {
        // The scale is reset first so the bounds below measure the mesh at unit scale.
        transform.localScale = new Vector3(1, 1, 1);
        meshRender.material.mainTexture = texture;

        // Gives about 100 texture pixels per world unit: a 200x100 texture on a mesh 2 by 1 units
        // across gives 200/(100*2)=1 and 100/(100*1)=1, before scaleAd is applied.
        float sizeX = texture.width / ( 100.0f * meshRender.bounds.size.x);
        float sizeY = texture.height / (100.0f * meshRender.bounds.size.y);

        // The Y ratio goes into the z component, and y stays 1.
        Vector3 newScale = new Vector3(sizeX*scaleAd, 1, sizeY*scaleAd);

        transform.localScale = newScale;
        normalScale = newScale;
        // A copy 10% larger, shown while the ad is pressed.
        largeScale = normalScale * 1.1f;

        // Dividing the scaled bounds by the scale gives the collider size in local units, so the
        // collider covers the resized mesh.
        boxCollider.size = new Vector3(meshRender.bounds.size.x / normalScale.x, 1, meshRender.bounds.size.y / normalScale.z);
    }
    
    private void AdvertIsAvailable()
    {
        // Only the first availability per load counts; ReloadAdWithSlotId clears loadedAd so the
        // next slot can load.
        if (loadedAd == false)
        {
            AVHouseAd ad = AVHouseAdManager.Manager.GetAdvertAtSlot(slotIdReference);

            if (ad != null)
            {
                //Not proper way
                if (ad.adURL == "com.evratro.policedrivingextreme")
                {
                    reloadAdvert();
                }
                else
                {
                    loadTexture(ad.image);
                    url = ad.adURL;
                }
                loadedAd = true;

                // Reveals the ad now only if Show was called before it loaded, or if autoShowAd
                // set the request in Start.
                if (showAd)
                {
                    meshRender.enabled = true;
                    boxCollider.enabled = true;
                    showAd = false;
                    
                    //Show the close button if there is one
                    if (closeButton != null)
                    {
                        AddCloseButton();
                    }
                }
            }
        }
    }

    #endregion

    void OnMouseDown()
    {
        // Enlarges the ad as press feedback; OnMouseUp restores normalScale.
        transform.localScale = largeScale;

        GoogleAnalytics.Instance.LogEvent("House Ad Clicked", slotIdReference, url, 0);

        Debug.Log("Advert URL: " + url);
        AVHouseAdInterface.OpenHouseAdUrl(url, slotIdReference);

        // Full-screen ads close on click, which with autoIncrementAd also queues the next slot.
        if (loadedAd && meshRender.enabled)
        {
            if (isFullScreen)
            {
                Hide();
            }
        }
    }

    void OnMouseUp()
    {
        transform.localScale = normalScale;
    }

    public void Show()
    {
        showAd = true;
        ShowIfLoaded();
    }

    /// <summary>
    /// Unlike Show, this does nothing when no ad is loaded and leaves no pending request.
    /// </summary>
    public void ShowIfLoaded()
    {
        if (loadedAd)
        {
            meshRender.enabled = true;
            boxCollider.enabled = true;
            showAd = false;

            if (closeButton != null)
            {
                AddCloseButton();
            }
        }
    }

    public void Hide()
    {
        meshRender.enabled = false;
        boxCollider.enabled = false;
        showAd = false;

        if (closeButton != null)
        {
            closeButton.SetActive(false);
        }

        if (autoIncrementAd)
        {
            // Advances to the next numbered slot, wrapping to 1 when that slot has no ad: with
            // prefix "slot" at 3 and no "slot4", it goes back to "slot1".
            nextHouseAdIncrement++;

            string slot = adSlotPrefix +nextHouseAdIncrement;

            if (AVHouseAdManager.Manager.GetAdvertAtSlot(slot) == null)
            {
                nextHouseAdIncrement = 1;
                slot = adSlotPrefix + nextHouseAdIncrement;
            }
            // Saved so the next session starts from this slot.
            PlayerPrefs.SetInt(AdPrefsPrefix + uniqueDynamicAdId, nextHouseAdIncrement);
            ReloadAdWithSlotId (slot);
        }
    }

    public void ReloadAdWithSlotId(string slot)
    {
        // Cleared first so AdvertIsAvailable will accept the new slot.
        loadedAd = false;
        AVHouseAd ad = AVHouseAdManager.Manager.GetAdvertAtSlot(slot);

        bool exists = (ad != null);

        if (!exists)
        {
            Debug.Log("Dynamic Ad: Ad slot '" + slot + "' was not found!");
        }

        //Not proper way
        if (exists && "com.evratro.policedrivingextreme" == ad.adURL)
        {
            exists = false;
        }
        // A missing or excluded slot moves on to the next listed slot when fallback is allowed;
        // otherwise the slot is still adopted and handed to AdvertIsAvailable.
        if (!exists && canUseFallback)
        {
            Debug.Log("Dynamic Ad: Unable to use desired ad slot. Using fallback slot.");
            reloadAdvert();
        }
        else
        {
            slotIdReference = slot;
            AdvertIsAvailable();
        }
    }

    private void AddCloseButton()
    {
        closeButton.SetActive(true);

        // Offsetting the center by half the mesh's world size puts the button at the top-right
        // corner; for example, bounds of 4 by 2 give an offset of (2, 1). The button keeps its own
        // z.
        Vector3 pos = new Vector3(meshRender.bounds.size.x / 2, meshRender.bounds.size.y / 2, 0);
        Vector3 ppos = new Vector3(transform.position.x, transform.position.y, closeButton.transform.position.z);

        closeButton.transform.position = ppos + pos;
    }
}
