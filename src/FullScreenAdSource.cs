/*
 * Keeps one interstitial source alive across scene loads and decides when a commercial break is
 * due. Instance creates a new GameObject carrying this component on its first call, and every
 * later call returns that same component. RequestInterstitial builds a new ad only when no earlier
 * request is outstanding, and ShowInterstitial shows the ad only if it has loaded. A separate
 * break timer, measured from begin, makes ShowCommercialBreakInRightTime load the Comercial scene
 * once INTERSTITIAL_TIME seconds have passed. ResetTime restarts that timer.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using System;

//https://github.com/googleads/googleads-mobile-plugins/blob/master/samples/unity/BasicSample/Assets/Scripts/GoogleMobileAdsDemoScript.cs
public class FullScreenAdSource : MonoBehaviour, IFullScreenAdSource // ta klasa zyje w aplikacji - dzieki temu uslyszy kiedy wywalic reklame, (do eventow nie podaja obiektu klasy blokujacej main thread)
{

    /// <summary>
    /// Seconds that must pass since begin before a commercial break is due.
    /// </summary>
    private const float INTERSTITIAL_TIME = 120f;

    private InterstitialAd interstitial;

    private System.TimeSpan timerMainScreen;
    private System.DateTime begin;
    private System.DateTime end;

    /// <summary>
    /// Starts the clock 60 seconds in the past, so the first break falls due 60 seconds after
    /// creation instead of 120.
    /// </summary>
    private FullScreenAdSource()
    {
        begin = System.DateTime.Now.AddSeconds(-60);
    }

    private static FullScreenAdSource INSTANCE;

    /// <summary>
    /// Static; blocks new requests until a show succeeds or the load fails. ShowInterstitial and
    /// HandleInterstitialFailedToLoad clear it.
    /// </summary>
    private static bool wasRequest = false;

    public static FullScreenAdSource Instance()
    {

        if (FullScreenAdSource.INSTANCE == null)
        {
            GameObject gameObject = new GameObject();
            INSTANCE = gameObject.AddComponent<FullScreenAdSource>();
            // Passing the component keeps its GameObject across scene loads, so the timer and the
            // interstitial persist.
            DontDestroyOnLoad(INSTANCE);
        }
        return FullScreenAdSource.INSTANCE;
    }

    public void RequestInterstitial()
    {
        if (!wasRequest)
        {
            wasRequest = true;
            RequestInterstitial(true);
        }
    }

    /// <summary>
    /// Each call replaces interstitial with a new object and subscribes the handlers to that
    /// object.
    /// </summary>
    private void RequestInterstitial(bool isRequest)
    {
        string adId = AdsVariables.GetFullAdId();
        interstitial = new InterstitialAd(adId);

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
    /// Clearing wasRequest after Show lets the next RequestInterstitial build a fresh ad. If the ad
    /// has not loaded, the pending request stays and no new one is made.
    /// </summary>
    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            wasRequest = false;
        }
        else
        {
            print("Interstitial is not ready yet.");
        }
    }

    public bool IsInterstitialLoaded()
    {
        return interstitial.IsLoaded();
    }

    public void ShowCommercialBreakInRightTime() // metoda wywolywana z Main Screena
    {
        // Elapsed time since begin; for example, 125 s ≥ 120 means a break is due, and the
        // commercial scene loads.
        end = System.DateTime.Now;
        timerMainScreen = end - begin;
        if (timerMainScreen.TotalSeconds >= INTERSTITIAL_TIME)
        {
            Application.LoadLevel("Comercial");
        }
    }

    /// <summary>
    /// Without a call to this, once 120 seconds have passed, every later call to
    /// ShowCommercialBreakInRightTime loads the commercial scene again.
    /// </summary>
    public void ResetTime()
    {

        begin = System.DateTime.Now;
    }



    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLoaded event received.");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // Clearing the flag lets the next RequestInterstitial call start a new load.
        wasRequest = false;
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
}
