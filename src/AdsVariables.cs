/*
 * Maps the static CanvasDrumsScene.version to one banner ad unit id and one full-screen ad unit
 * id, so that BannerAd and FullScreenAdSource request ads for the running version. Versions 0, 1
 * and 2 each have their own pair of ids.
 */
using UnityEngine;

public class AdsVariables : MonoBehaviour {

    const string BANNER_ID_VER1 = "YOUR_AD_UNIT_ID_7";
    const string BANNER_ID_VER2 = "YOUR_AD_UNIT_ID_8";
    const string BANNER_ID_VER3 = "YOUR_AD_UNIT_ID_3";

    const string FULL_AD_ID_VER1 = "YOUR_AD_UNIT_ID_9";
    const string FULL_AD_ID_VER2 = "YOUR_AD_UNIT_ID_10";
    const string FULL_AD_ID_VER3 = "YOUR_AD_UNIT_ID_6";

    /// <summary>
    /// The version is read on each call rather than cached. For example, version 1 returns
    /// BANNER_ID_VER2.
    /// </summary>
    public static string GetBannerId()
    {
        switch(CanvasDrumsScene.version)
        {
            case 0:
                return BANNER_ID_VER1;
            case 1:
                return BANNER_ID_VER2;
            case 2:
                return BANNER_ID_VER3;
            default:
                return string.Empty;
        }
    }

    public static string GetFullAdId()
    {
        switch(CanvasDrumsScene.version)
        {
            case 0:
                return FULL_AD_ID_VER1;
            case 1:
                return FULL_AD_ID_VER2;
            case 2:
                return FULL_AD_ID_VER3;
            default:
                return string.Empty;
        }
    }
}
