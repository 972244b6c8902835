// Stand-in for the house-ad service: the ad server is replaced by a folder holding the ad list,
// ads.xml (each ad's slot, package and image file), and the images.
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using UnityEngine;

public class AVHouseAd
{
    public string adURL;
    public Texture2D image;
}

public class AVHouseAdManager
{
    public static readonly AVHouseAdManager Manager = new AVHouseAdManager();

    public event EventAdImage advertImageDownloaded;

    /// <summary>
    /// Where the ad list is read from: by default the houseads folder beside the build.
    /// </summary>
    public string adListFolder = Path.Combine(System.AppContext.BaseDirectory, "houseads");

    readonly Dictionary<string, AVHouseAd> downloaded = new Dictionary<string, AVHouseAd>();

    /// <summary>
    /// Reads the ad list; with downloadImages, also loads each ad's image and raises
    /// advertImageDownloaded for its slot.
    /// </summary>
    public void GetXMLFromServer(bool downloadImages)
    {
        XElement list = XElement.Load(Path.Combine(adListFolder, "ads.xml"));
        if (!downloadImages)
        {
            return;
        }
        foreach (XElement entry in list.Elements("ad"))
        {
            AVHouseAd ad = new AVHouseAd();
            ad.adURL = (string)entry.Attribute("package");
            ad.image = new Texture2D(2, 2);
            ad.image.name = (string)entry.Attribute("image");
            ad.image.LoadImage(File.ReadAllBytes(Path.Combine(adListFolder, ad.image.name)));

            string slot = (string)entry.Attribute("slot");
            downloaded[slot] = ad;
            if (advertImageDownloaded != null)
            {
                advertImageDownloaded(slot);
            }
        }
    }

    /// <summary>
    /// The ad at the slot once its image is loaded, else null.
    /// </summary>
    public AVHouseAd GetAdvertAtSlot(string slot)
    {
        AVHouseAd ad;
        return downloaded.TryGetValue(slot, out ad) ? ad : null;
    }
}

public static class AVHouseAdInterface
{
    /// <summary>
    /// Opens the store page of the package advertised.
    /// </summary>
    public static void OpenHouseAdUrl(string package, string slot)
    {
        Application.OpenURL("market://details?id=" + package);
    }
}
