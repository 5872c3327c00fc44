/*
 * Plays back saved drum recordings stored as text files under persistentDataPath/records. Start
 * counts the record*.txt files to size the slider, picks the skin sprites by
 * CanvasDrumsScene.version and adds two audio sources. The slider value chosen through PlaySong
 * becomes the file index. PlayButton reads "record{index}.txt", keeps each line's sound name and
 * millisecond offset in the two parallel arrays, then starts one coroutine per line that waits for
 * its offset and plays the clip.
 */
using Assets;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class CanvasRecordingsScene : MonoBehaviour {
    AudioSource first;
    AudioSource second;
    int song;
    public Sprite[] play;
    public Sprite[] handle;
    string fileName1;
    string fileName2;
    int recordId = 0;
    FileInfo file;
    private bool isRecordOn = false;
    private bool isPaused = false;
    private string[] SongTimeReader = new string[200];
    private string[] SongReader = new string[200];
    private int songLength;
    private float seconds = 0;
    bool isOn = false;
    private Tone lastTone;
    Queue tones = new Queue();
    string filepath;
    int numberOfSongs;

    void Start() {
        filepath = Application.persistentDataPath + "/records/";
        numberOfSongs = Directory.GetFiles(filepath, "record*.txt", SearchOption.TopDirectoryOnly).Length;
        // The slider range is 0 to count - 1, so its values map to the names record0.txt,
        // record1.txt and so on read in MySongReader; with three files the slider spans 0 to 2.
        GameObject.Find("Slider").GetComponent<Slider>().maxValue = numberOfSongs - 1;
        GameObject.Find("Play").GetComponentInChildren<Image>().sprite = play[CanvasDrumsScene.version];
        GameObject.Find("Handle").GetComponentInChildren<Image>().sprite = handle[CanvasDrumsScene.version];
        first = this.gameObject.AddComponent<AudioSource>();
        second = this.gameObject.AddComponent<AudioSource>();
    }

    public void PlaySong(float k) {
        // The float slider value is truncated, so 1.9 selects song 1.
        song = (int)k;
        Debug.Log(song);
    }

    public void PlayButton() {
        MySongReader(song);
        Debug.Log(song);
    }

    public void BackButton() {
        Application.LoadLevel("drums");
    }

    public void StopButton() {
        Application.LoadLevel("Recordings");
    }

    public void MySongReader(int k) {
        // Hides the play image and shows the pause image while playback runs; the last note's
        // coroutine swaps them back.
        GameObject.Find("Play").GetComponent<Image>().enabled = false;
        GameObject.Find("Pause").GetComponent<Image>().enabled = true;
        filepath = Application.persistentDataPath + "/records/";
        string fileName = "record" + k;
        file = new FileInfo(filepath + fileName + ".txt");
        string[] lines = System.IO.File.ReadAllLines(filepath + fileName + ".txt");


        // odczytywanie linii ze scieżki
        for (int i = 0; i < lines.Length; i++) {
            string newLine = lines[i];
            // Each line is "resourceName offset": words[0] is the clip path for Resources.Load and
            // words[1] is the delay in milliseconds.
            string[] words = newLine.Split(' ');
            SongReader[i] = words[0];
            SongTimeReader[i] = words[1];
        }
        songLength = lines.Length;

        // All coroutines start together, so each offset counts from the moment Play is pressed,
        // not from the previous note; a line "snare 1500" sounds 1.5 s after the press.
        for (int i = 0; i < songLength; i++) {
            StartCoroutine(WaitFunction(i));
        }
    }

    IEnumerator<WaitForSeconds> WaitFunction(int s) {
        // Converts milliseconds to seconds for WaitForSeconds, e.g. "250" becomes 0.25.
        float pause = float.Parse(SongTimeReader[s]) / 1000;
        yield return new WaitForSeconds(pause);
        // Each note gets a fresh AudioSource, so overlapping notes do not cut each other off.
        first = this.gameObject.AddComponent<AudioSource>();
        first.clip = Resources.Load(SongReader[s]) as AudioClip;
        first.Play();
        // The play button comes back when the coroutine for the file's last line fires.
        if (s == songLength - 1) {
            GameObject.Find("Play").GetComponent<Image>().enabled = true;
            GameObject.Find("Pause").GetComponent<Image>().enabled = false;
        }
    }
}
