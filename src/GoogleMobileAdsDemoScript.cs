/*
 * Per-scene ad controller that requests a banner once per app run and handles interstitials on its
 * own, without using FullScreenAdSource. Start maps the game version to hard-coded ad ids. In
 * PlaySongsMenu it requests an interstitial and calls ShowInterstitial immediately, which shows
 * only if that ad already reports loaded. In every scene it then requests another interstitial.
 * Update keeps the banner shown. In PianoScene with no song selected, it shows an interstitial
 * each time INTERSTITIAL_TIME seconds of frame time have accumulated. All event handlers only log.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds;
using System;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    
    /// <summary>
    /// Seconds of accumulated Time.deltaTime between interstitials in PianoScene.
    /// </summary>
    private const float INTERSTITIAL_TIME = 200f;
    private GoogleMobileAdsDemoScript instance;
    private BannerView bannerView;
    private InterstitialAd interstitial;
    private int version;
    private bool requested;

    public static bool canShow = false;

    /// <summary>
    /// Static and private to this class. Once any instance has requested the banner, later
    /// instances skip the request and their bannerView stays null.
    /// </summary>
    private static bool isBannerSet;
    /// <summary>
    /// Start sets this to zero, so the count begins again for each new instance.
    /// </summary>
    private float timer;

    void Start()
    {
        timer = 0;
        // The ids here are keyed 1 to 3, one above the game's versions 0 to 2; any other value
        // gives an empty id.
        version = CanvasDrumsScene.version + 1;
        // The second request at the next step replaces this one, so the later ad is the one Update
        // can show.
        if(Application.loadedLevelName.Equals("PlaySongsMenu"))
        {
            RequestInterstitial();
            ShowInterstitial();
        }
        // Runs in every scene, so interstitial refers to an object once Start has run.
        RequestInterstitial();

        if (!isBannerSet)
        {
            RequestBanner();
            isBannerSet = true;
        }


    }

    // Update is called once per frame
    void Update()
    {
        ShowBanner();

        // Time.deltaTime is scaled time, so a timeScale of zero stops the count.
        timer += Time.deltaTime;

        // Example: at 200 seconds in PianoScene with currentSongId at -1, the ad is shown, a new
        // one is requested and the timer is zeroed. With any other song id, the timer keeps
        // growing, and the show happens on the first frame the id becomes -1.
        if (SongVariables.currentSongId == -1 && timer >= INTERSTITIAL_TIME && Application.loadedLevelName.Equals("PianoScene"))
        {
            // Shows the interstitial requested earlier, then requests the next one.
            ShowInterstitial();
            RequestInterstitial();
            timer = 0;
        }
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
        string adId = string.Empty;
        switch (version)
        {
            case 1:
                adId = "YOUR_AD_UNIT_ID_1";
                break;
            case 2:
                adId = "YOUR_AD_UNIT_ID_2";
                break;
            case 3:
                adId = "YOUR_AD_UNIT_ID_3";
                break;
            default:
                adId = string.Empty;
                break;
        }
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
    /// Each call creates a new InterstitialAd and drops the reference to the previous one, so only
    /// the most recent request can be shown.
    /// </summary>
    private void RequestInterstitial()
    {
        string adId = string.Empty;
        switch (version)
        {
            case 1:
                adId = "YOUR_AD_UNIT_ID_4";
                break;
            case 2:
                adId = "YOUR_AD_UNIT_ID_5";
                break;
            case 3:
                adId = "YOUR_AD_UNIT_ID_6";
                break;
            default:
                adId = string.Empty;
                break;
        }
        interstitial = new InterstitialAd(adId);

        

        // eventy reklamy
        this.interstitial.AdLoaded += HandleInterstitialLoaded;
        this.interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
        this.interstitial.AdOpened += HandleInterstitialOpened;
        this.interstitial.AdClosing += HandleInterstitialClosing;
        this.interstitial.AdClosed += HandleInterstitialClosed;
        this.interstitial.AdLeftApplication += HandleInterstitialLeftApplication;

        interstitial.LoadAd(createAdRequest());
    }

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

    /// <summary>
    /// When the ad has not loaded, this only logs. In Update, the request that follows then
    /// replaces that unloaded ad.
    /// </summary>
    private void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            print("Interstitial is not ready yet.");
        }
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

    #region Interstitial callback handlers

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLoaded event received.");
    }

    /// <summary>
    /// No flag is reset here. The next request comes only from the next Start or the next timer
    /// expiry.
    /// </summary>
    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialOpened event received");
    }

    void HandleInterstitialClosing(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosing event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLeftApplication event received");
    }
    #endregion
}
