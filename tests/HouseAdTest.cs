/*
 * Checks which downloaded image scene.ad shows, how its scale follows that image and scaleAd, and
 * how close, Hide, the screen buttons and clicks change it. Each test sets fields before the first
 * frame so that the ad starts with them.
 */
using UnityEngine;
using Xunit;

public class HouseAdTest : SceneTest
{
    /// <summary>
    /// Positions and scales come from float arithmetic, so they are compared to 3 decimal places.
    /// </summary>
    static void AssertNear(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 3);
        Assert.Equal(expected.y, actual.y, 3);
        Assert.Equal(expected.z, actual.z, 3);
    }

    /// <summary>
    /// The texture name on the renderer identifies which slot's image is showing.
    /// </summary>
    static string Image(DynamicAds ad)
    {
        return ad.GetComponent<MeshRenderer>().material.mainTexture.name;
    }

    [Fact]
    public void ShowsTheSlotsAdScaledFromItsImage()
    {
        DynamicAds ad = scene.ad;
        ad.uniqueDynamicAdId = 101;
        ad.scaleAd = 2;
        Frames(1);
        Assert.Equal("menu1.png", Image(ad));
        Assert.True(ad.GetComponent<MeshRenderer>().enabled && ad.GetComponent<BoxCollider>().enabled);
        // At scaleAd 2 the ad is 5.12 by 2.56, while the collider stays a unit box because it
        // scales with the transform.
        AssertNear(new Vector3(5.12f, 1, 2.56f), ad.transform.localScale);
        AssertNear(new Vector3(1, 1, 1), ad.GetComponent<BoxCollider>().size);
        Assert.True(ad.closeButton.activeSelf);
        // The close button's 2.56 and 1.28 are half of the ad's 5.12 and 2.56.
        AssertNear(new Vector3(2.56f, 1.28f, 0), ad.closeButton.transform.position);

        Tap("close");
        Assert.False(ad.GetComponent<MeshRenderer>().enabled || ad.closeButton.activeSelf);
        Assert.Equal("menu2.png", Image(ad));
        AssertNear(new Vector3(2.56f, 1, 2.56f), ad.transform.localScale);
        AssertNear(new Vector3(1, 1, 1), ad.GetComponent<BoxCollider>().size);
    }

    [Fact]
    public void RotatesThroughTheDownloadedSlots()
    {
        DynamicAds ad = scene.ad;
        ad.autoIncrementAd = false;
        Frames(1);
        // Before any slot loads, the default icon shows at 0.64.
        Assert.Equal("default icon", Image(ad));
        AssertNear(new Vector3(0.64f, 1, 0.64f), ad.transform.localScale);

        // After 155 frames, about 5.2 seconds, the ad has moved on to menu2.
        Frames(155);
        Assert.Equal("menu2.png", Image(ad));
        Tap("Startgame");
        Assert.Equal("menu3.png", Image(ad));
        Tap("back");
        Assert.Equal("menu1.png", Image(ad));
        ad.ReloadAdWithSlotId("Nowhere1");
        Assert.Equal("menu2.png", Image(ad));
    }

    [Fact]
    public void ClickOpensTheStorePage()
    {
        DynamicAds ad = scene.ad;
        ad.uniqueDynamicAdId = 102;
        Frames(1);
        Vector3 normal = ad.transform.localScale;
        Down("ad");
        // A press enlarges the ad by 10% and prints the analytics line and the store URL.
        AssertNear(normal * 1.1f, ad.transform.localScale);
        Assert.Contains("Analytics: House Ad Clicked / Menu1 / com.example.alpha", printed.ToString());
        Assert.Contains("Open URL: market://details?id=com.example.alpha", printed.ToString());
        Up("ad");
        AssertNear(normal, ad.transform.localScale);

        ad.isFullScreen = true;
        Tap("ad");
        Assert.False(ad.GetComponent<MeshRenderer>().enabled);
        Assert.Equal(2, Count("Open URL: market://details?id=com.example.alpha"));
        Assert.DoesNotContain("com.example.beta", printed.ToString());
    }

    [Fact]
    public void HideMovesToTheNextNumberedSlotAndSavesIt()
    {
        scene.ad.uniqueDynamicAdId = 103;
        Frames(1);
        Tap("close");
        // Closing saves the next slot number under "avasp" plus the id.
        Assert.Equal(2, PlayerPrefs.GetInt("avasp103", 0));

        // A second ad with the same id starts from that saved slot.
        DynamicAds later = scene.MakeAd("later ad");
        later.uniqueDynamicAdId = 103;
        Frames(1);
        Assert.Equal("menu2.png", Image(later));

        scene.ad.Hide();
        Assert.Equal("menu3.png", Image(scene.ad));
        scene.ad.Hide();
        Assert.Equal("menu1.png", Image(scene.ad));
        // After slot 3, Hide wraps back to slot 1 and saves it.
        Assert.Equal(1, PlayerPrefs.GetInt("avasp103", 0));
    }
}
