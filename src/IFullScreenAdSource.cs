/// <summary>
/// The full-screen ad and commercial break timer that FullScreenAd and ComercialSceneUtils use.
/// </summary>
public interface IFullScreenAdSource
{
    void RequestInterstitial();

    bool IsInterstitialLoaded();

    void ShowInterstitial();

    void ShowCommercialBreakInRightTime();

    void ResetTime();
}
