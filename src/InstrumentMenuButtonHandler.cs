/*
 * Pages through the instrument list with the Left and Right buttons. The page is kept in
 * currentPart, and InstrumentInitializer rebuilds the list for that page. Left is disabled on page
 * 0 and Right on page numberOfParts, which allows pages 0 through 5. Back returns to the drums
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class InstrumentMenuButtonHandler : MonoBehaviour {

    AudioSource clickSoundSource;

    InstrumentInitializer initializer;
    
    /// <summary>
    /// Index of the last page, not a count of pages.
    /// </summary>
    int numberOfParts = 5;
    /// <summary>
    /// Start sets it back to 0 on each load of this scene: InstrumentInitializer shows page 0.
    /// </summary>
    static int currentPart = 0;

    // Use this for initialization
    public void Start () {
        clickSoundSource = gameObject.AddComponent<AudioSource>();
        clickSoundSource.clip = Resources.Load("MenuSounds/Button1") as AudioClip;

        initializer = GameObject.Find("InstrumentController").GetComponent<InstrumentInitializer>();
        currentPart = 0;

        GameObject.Find("Left").GetComponent<Button>().interactable = false;
    }

    public void HandleBackButton()
    {
        clickSoundSource.Play();
        Application.LoadLevel("drums");
    }

    public void HandleLeftButton()
    {
        // Moving left always re-enables Right, because any earlier page has a next one.
        GameObject.Find("Right").GetComponent<Button>().interactable = true;
        if (currentPart > 0)
        {
            clickSoundSource.Play();
            currentPart--;
            if (currentPart == 0)
            {
                GameObject.Find("Left").GetComponent<Button>().interactable = false;
            }
            initializer.Initialize(currentPart);
        }
    }

    public void HandleRightButton()
    {
        // Moving right always re-enables Left, because any later page has a previous one.
        GameObject.Find("Left").GetComponent<Button>().interactable = true;
        // currentPart stays within 0..numberOfParts.
        if(currentPart < numberOfParts)
        {
            currentPart++;
            initializer.Initialize(currentPart);
            if(currentPart == numberOfParts)
            {
                GameObject.Find("Right").GetComponent<Button>().interactable = false;
            }
            clickSoundSource.Play();
        }
    }

}
