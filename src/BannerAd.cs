/*
 * Creates one top banner per app run and calls Show on it every frame. Start issues the request
 * only while the static isBannerSet is false. Any later instance of this component therefore skips
 * the request, keeps a null bannerView, and its Update does nothing. The ad unit id comes from
 * AdsVariables according to the game version, and every banner event handler only logs.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using System;

public class BannerAd : MonoBehaviour
{
    private InterstitialAd interstitial;
    private BannerView bannerView;

    /// <summary>
    /// This flag is static, so it keeps its value across scene loads and destroyed instances. It is
    /// set as soon as the request is issued, whatever the load outcome turns out to be.
    /// </summary>
    private static bool isBannerSet = false;

    void Start()
    {
        if (!isBannerSet)
        {
            Debug.Log("start banner ad");
            RequestBanner();
            isBannerSet = true;
        }
    }

    void Update()
    {
        // Runs every frame. It has an effect only on the instance whose Start created bannerView.
        ShowBanner();
    }

    private void ShowBanner()
    {
        if (bannerView != null)
        {
            bannerView.Show();
        }
    }

    private void RequestBanner()
    {
        // Empty when CanvasDrumsScene.version is outside 0 to 2.
        string adId = AdsVariables.GetBannerId();
        bannerView = new BannerView(adId, AdSize.SmartBanner, AdPosition.Top);

        // ad eventy
        bannerView.AdLoaded += HandleAdLoaded;
        bannerView.AdFailedToLoad += HandleAdFailedToLoad;
        bannerView.AdOpened += HandleAdOpened;
        bannerView.AdClosing += HandleAdClosing;
        bannerView.AdClosed += HandleAdClosed;
        bannerView.AdLeftApplication += HandleAdLeftApplication;

        bannerView.LoadAd(createAdRequest());
    }

    /// <summary>
    /// Every banner request carries the same keyword, the same targeting values and the same
    /// background colour extra.
    /// </summary>
    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder()
                .AddKeyword("game")
                .SetGender(Gender.Male)
                .SetBirthday(new DateTime(1985, 1, 1))
                .TagForChildDirectedTreatment(false)
                .AddExtra("color_bg", "9B30FF")
                .Build();
    }

    #region Banner callback handlers

    public void HandleAdLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLoaded event received.");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdOpened event received");
    }

    void HandleAdClosing(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeftApplication event received");
    }
    #endregion
}
