/*
 * Shows instruments one page at a time from a dictionary keyed by a 1-based index. FillButtonList
 * stores the dictionary and scroll rect, and GenerateButtons removes the old buttons tagged
 * instrument-button and works out the key range for the page. It then starts a coroutine that
 * creates one button per key, showing the name and an icon from instrument_icons/{id}, and hides
 * the lock when PaymentVariables reports the instrument as enabled. A click opens the piano scene
 * with that instrument, or the buy scene when it is not enabled.
 */
using Assets;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class InstrumentsModel {
    public int part;
    public int id;
    public string name;
    public bool avalible = true;
}

public class CreateScrollInstruments : MonoBehaviour {
    public GameObject instrumentButton;
    public Transform contentPanel;
    public Sprite[] textures;
    private Dictionary<int, InstrumentsModel> instrumentViewList;
    private static Sprite icon;
    private ScrollRect _rect;
    private AudioSource clickSoundSource;

    public void Awake() {
        clickSoundSource = this.gameObject.AddComponent<AudioSource>();
        clickSoundSource.clip = Resources.Load("MenuSounds/Button1") as AudioClip;

        // Shows the player's current cash as soon as the component wakes.
        GameObject.Find("Cash").GetComponent<Text>().text = PaymentVariables.GetPlayersCash().ToString();
    }

    public void FillButtonList(Dictionary<int, InstrumentsModel> instruments, ScrollRect rect, int part) {
        instrumentViewList = instruments;
        this._rect = rect;
        GenerateButtons(part);
    }

    /// <summary>
    /// Shows one page of the dictionary, which is keyed by index. numberOfInstrumentsForPart is
    /// Count / 5. With 25 instruments, part 1 covers keys 6 to 10. Part 5 runs up to Count instead.
    /// </summary>
    private void GenerateButtons(int part) {
        int numberOfParts = 5;
        int numberOfInstrumentsForPart = instrumentViewList.Count / numberOfParts; 
        GameObject[] tempObjects = GameObject.FindGameObjectsWithTag("instrument-button");
        for (int i = 0; i < tempObjects.Length; i++) {
            Destroy(tempObjects[i].gameObject);
        }
        
        int instrumentsCount;
        // Part 5 picks up any remainder: with 27 instruments each page holds 5, parts 0 to 4 cover
        // keys 1 to 25, and part 5 covers keys 26 and 27.
        if (part == numberOfParts) {
            instrumentsCount = instrumentViewList.Count;
        } else {
            instrumentsCount = part * numberOfInstrumentsForPart + numberOfInstrumentsForPart;
        }
        // The end argument is exclusive, hence the + 1; for part 0 with 25 instruments this passes
        // 1 and 6, giving keys 1 to 5.
        StartCoroutine(DelayedGenerateButtons(0f, 1 + part * numberOfInstrumentsForPart, instrumentsCount + 1));
    }

    /// <summary>
    /// Creates the buttons for keys indexBegin up to instrumentCount - 1 after waiting for the
    /// given delay.
    /// </summary>
    IEnumerator DelayedGenerateButtons(float time, int indexBegin, int instrumentCount) {
        yield return new WaitForSeconds(time);

        for (int i = indexBegin; i < instrumentCount; i++) {
            GameObject newButton = Instantiate(instrumentButton);
            InstrumentButton button = newButton.GetComponent<InstrumentButton>();
            button.GetComponentInParent<Image>().sprite = textures[CanvasDrumsScene.version];

            if (PaymentVariables.IsInstrumentEnable(instrumentViewList[i].id)) {
                button.locked.enabled = false;
            }
            button.nameLabel.text = instrumentViewList[i].name;
            icon = Resources.Load<Sprite>("instrument_icons/" + instrumentViewList[i].id);
            button.image.sprite = icon;

            // The listener receives the instrument's id, not the dictionary key.
            AddListener(button.button, (byte)instrumentViewList[i].id);
            newButton.transform.SetParent(contentPanel, false);
            newButton.tag = "instrument-button";

            // The opening sound plays once per page, as the page's last button is created.
            if (i == instrumentCount - 1) {
                AudioSource openingSound = this.gameObject.AddComponent<AudioSource>();
                openingSound.clip = Resources.Load("MenuSounds/Open") as AudioClip;
                openingSound.Play();
            }
        }


    }

    void AddListener(Button button, byte id) {
        button.onClick.AddListener(() => { SwitchInstrument(id); });
    }

    /// <summary>
    /// Stores the chosen instrument in SongVariables before loading the piano scene; otherwise
    /// hands its id and a non-song flag to BuyMenuButtonHandler.
    /// </summary>
    void SwitchInstrument(byte instrumentId) {
        clickSoundSource.Play();
        if (PaymentVariables.IsInstrumentEnable(instrumentId)) {
            SongVariables.currentInstrumentId = instrumentId;
            Application.LoadLevel("PianoScene");
        } else {
            BuyMenuButtonHandler.productId = instrumentId;
            BuyMenuButtonHandler.isThatASong = false;
            Application.LoadLevel("BuyScene");
        }
    }
}
