/*
 * Lists recordings as buttons and tracks which one is selected. FillButtonList stores a dictionary
 * keyed 0 to Count - 1, and GenerateButtons removes the old recording-button objects, creates one
 * button per key with its name and marks the first one black. A click stores that model's id in
 * CurrentRecordingId. It then recolours every RecordingButton, turning the one whose label matches
 * the chosen name black and resetting the others to the hex colour 103456FF.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


[Serializable]
public class RecordingsModel {
    public int id;
    public string name;
}
public class CreateScrollRecordings : MonoBehaviour {
    public GameObject recordingsButton;
    public Transform contentPanel;

    private int _currentRecordingId;
    private Dictionary<int, RecordingsModel> recordingsViewList;

    private ScrollRect _rect;

    public int CurrentRecordingId {
        get {
            return _currentRecordingId;
        }

        set {
            this._currentRecordingId = value;
        }
    }

    private AudioSource clickSoundSource;

    /// <summary>
    /// Reads the dictionary set by FillButtonList, so it is meaningful only after that call.
    /// </summary>
    public bool IsListEmpty() {
        if (recordingsViewList.Count == 0) {return true; }
        return false;
    }

    public void Awake() {
        clickSoundSource = this.gameObject.AddComponent<AudioSource>();
        clickSoundSource.clip = Resources.Load("MenuSounds/Button1") as AudioClip;
    }

    public void FillButtonList(Dictionary<int, RecordingsModel> recordings, ScrollRect rect) {
        recordingsViewList = recordings;
        this._rect = rect;

        GenerateButtons();
    }

    private void GenerateButtons() {
        
        GameObject[] tempObjects = GameObject.FindGameObjectsWithTag("recording-button");
        for (int i = 0; i < tempObjects.Length; i++) {
            Destroy(tempObjects[i].gameObject);
        }

        // Looks entries up by i, so the dictionary keys must run 0 to Count - 1 without gaps.
        for (int i = 0; i < recordingsViewList.Count; i++) {
            GameObject newButton = Instantiate(recordingsButton);
            RecordingButton button = newButton.GetComponent<RecordingButton>();

            button.nameLabel.text = recordingsViewList[i].name;               

            AddListener(button.button, (Byte)i);
            newButton.transform.SetParent(contentPanel, false);
            newButton.tag = "recording-button";

            // The first button starts highlighted before any click.
            if(i == 0) {
                button.GetComponent<Image>().color = Color.black;
            }
        }
    }

    void AddListener(Button button, Byte id) {
        button.onClick.AddListener(() => { ChooseRecording(id); });
    }

    void ChooseRecording(Byte recordingId) {
        clickSoundSource.Play();

        // The selected button is found by matching label text, so two recordings with the same
        // name are both highlighted.
        foreach (KeyValuePair<int,RecordingsModel> entry in recordingsViewList) {
            if(entry.Key == recordingId) {
                this._currentRecordingId = entry.Value.id;

                RecordingButton[] objs = GameObject.FindObjectsOfType<RecordingButton>();
                foreach (RecordingButton r in objs) {
                    Color color;
                    Color.TryParseHexString("103456FF", out color);
                    r.GetComponent<Image>().color = color;

                    if (r.GetComponentInChildren<Text>().text.Equals(entry.Value.name)) {
                        r.GetComponent<Image>().color = Color.black; ;
                    }
                }

                
            }
        }
    }

}
