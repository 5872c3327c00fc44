/*
 * Runs the reward-ad screen, where the continue button acts in two steps. The first press, when no
 * ad has been shown yet and an interstitial is loaded, logs to analytics, shows the full-screen
 * ad, changes the title and credits the player 5 cash. A later press resets the ad source's timer,
 * requests a new interstitial and goes back to the drums scene.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;


public class ComercialSceneUtils : MonoBehaviour {
    private Text title;
    private bool wasAddShown;
    private Image note;
    private Button exitButton;
    private Button continueButton;
    private AudioSource clickSoundSource;


    // Use this for initialization
    void Start() {
        clickSoundSource = this.gameObject.AddComponent<AudioSource>();
        clickSoundSource.clip = Resources.Load("MenuSounds/Button1") as AudioClip;

        wasAddShown = false;
        title = GameObject.Find("Title").GetComponent<Text>();
        note = GameObject.Find("Note").GetComponent<Image>();
        // Makes the note image fully transparent while leaving it in place.
        note.GetComponentInChildren<CanvasRenderer>().SetAlpha(0);
        continueButton = GameObject.Find("Continue").GetComponent<Button>();
    }

    public void continueButtonHandler() {
        Debug.Log("wasAddShown " + wasAddShown);
        clickSoundSource.Play();
        // When no ad has been shown and none is loaded, the press only plays the click sound and
        // nothing else happens.
        if (!wasAddShown && FullScreenAd.IsInterstitialLoaded()) {
            AnalyticsCommercial analytics = GameObject.Find("Analytics").GetComponent<AnalyticsCommercial>();
            analytics.logMessage("Przycisk continue w scenie reklam został kliknięty");
            Debug.Log("Showing add");
            FullScreenAd.ShowAd();
            title.text = "Here is your 5";
            PaymentVariables.AddPlayersCash(5);
            wasAddShown = true;
        } else if (wasAddShown) {
            Debug.Log("Exit");
            clickSoundSource.Play();
            IFullScreenAdSource fullScreenAdSource = FullScreenAdSource.Instance();
            fullScreenAdSource.ResetTime();
            fullScreenAdSource.RequestInterstitial();
            Application.LoadLevel("drums");
        }
    }
}
