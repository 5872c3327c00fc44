/*
 * Static entry point for full-screen ads. Each method fetches the shared FullScreenAdSource the
 * first time it is used, then forwards the call to it.
 */
using UnityEngine;

public class FullScreenAd : MonoBehaviour
{

    private static IFullScreenAdSource source;

    private FullScreenAd() { }

    private static void Init()
    {
        source = FullScreenAdSource.Instance();
    }

    public static bool IsInterstitialLoaded()
    {
        if (source == null)
        {
            Init();
        }

        // The source ignores this request while an earlier one is still pending. The result only
        // tells whether the current ad is loaded at this moment.
        source.RequestInterstitial();
        return source.IsInterstitialLoaded();
    }

    public static void ShowCommercialBreakInRightTime()
    {
        if (source == null)
        {
            Init();
        }

        source.ShowCommercialBreakInRightTime();
    }

    public static void ShowAd()
    {
        if (source == null)
        {
            Init();
        }

        source.RequestInterstitial();
        source.ShowInterstitial();
    }
}
