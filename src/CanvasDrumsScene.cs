/*
 * Runs an on-screen drum kit scene: each pad plays its sound, hits can be recorded to text files,
 * and song files can be played back, practised step by step or played for a score. Start seeds
 * first-launch preferences, applies the sprite set picked by the static version index, and caches
 * each panel before hiding it. The song methods read "<persistentDataPath>/songs/Bit noo N.txt",
 * one "time name" pair per line, into parallel arrays; N is the pressed button's number plus the
 * skladnik offset of the open difficulty page. Every pad handler sets drumIs. Learn mode compares
 * it with the drumShouldBe fields, and the play coroutines compare it with the previous note. The
 * same handlers append to the recording arrays while recording is on, and cash and lock flags are
 * kept in PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;

/// <summary>
/// Pad callbacks, menu buttons and the Listen and Play coroutines all work on the fields below. A
/// highlight tints a pad blue and grows its image by 15×15, and each matching un-highlight shrinks
/// it by the same amount, so pad sizes return to normal only when every grow is paired with one
/// shrink.
/// </summary>
public class CanvasDrumsScene : MonoBehaviour {

	//readings
	Stopwatch licznik = new Stopwatch();
	/// <summary>
	/// Idle timer. Every pad handler resets and restarts it, and Update leaves the scene once it
	/// passes 30 000 ms. It is not started before the first pad hit, so until then it reads 0.
	/// </summary>
	Stopwatch timer = new Stopwatch();
	/// <summary>
	/// Recorded sound paths, filled in hit order from index i. There is room for 100 hits, and
	/// MySongWriter writes the i slots filled since RecStart.
	/// </summary>
	string[] recording = new string[100];
	/// <summary>
	/// Milliseconds read from licznik for each hit, kept at the same index as its sound path in
	/// recording. licznik is only paused, never reset, between RecStart and RecStop. Each value is
	/// therefore the time since recording began, minus any paused time, rather than the gap since
	/// the previous hit.
	/// </summary>
	long[] recordingTime = new long[100];
	/// <summary>
	/// Each mode has its own pair of arrays. The Time array holds the first word of each song line
	/// as text, a millisecond offset parsed with float.Parse when used. The Reader array holds the
	/// second word, a pad name that must match a GameObject name, the drumIs strings and a clip
	/// under MenuSounds. Separate pairs keep Listen, PlayBit and LearnStart from overwriting one
	/// another's songs, and each array holds at most 200 lines.
	/// </summary>
	string[] SongTimeReaderListen = new string[200];
	string[] SongReaderListen = new string[200];
	string[] SongTimeReaderPlay = new string[200];
	string[] SongReaderPlay = new string[200];
	string[] SongTimeReaderLearn = new string[200];
	string[] SongReaderLearn = new string[200];
	string[] SongReaderLearn2 = new string[200];
	/// <summary>
	/// Write index into recording and recordingTime. RecStart sets it to 0, and it is advanced once
	/// per recorded hit.
	/// </summary>
	public int i;
	/// <summary>
	/// Learn position. Index 0 is highlighted by LearnStart itself, so LearnStart sets it to the
	/// second entry, where LearnUpdate starts.
	/// </summary>
	public int p = 1; // pierwszy element tablicy LEARN odczytywany dopiero
	/// <summary>
	/// Learn-mode targets: the one, two or three pad names lit at the current step, with "nothing"
	/// in unused slots. No pad handler ever sets drumIs to "nothing", so an unused slot never
	/// matches a hit.
	/// </summary>
	public string drumShouldBe = "nothing";
	public string drumShouldBe2 = "nothing";
	public string drumShouldBe3 = "nothing";
	/// <summary>
	/// Name of the last pad hit, written by every pad handler. WaitFunctionPlay compares it with
	/// the note that just ended and then sets it back to "nothing", so one hit is scored in at most
	/// one note window.
	/// </summary>
	public string drumIs = "nothing";
	private string drum = "nothing";
	//other
	public static bool learn;
	public static bool listen;
	public static bool playB;
	/// <summary>
	/// LearnStart, PlayBit and Listen each take a parameter of the same name. Inside those methods
	/// the parameter hides this static field, so they leave the field unchanged.
	/// </summary>
	public static int bitNumber;
	private string pathDB;
	private GameObject menuMenu;
	private GameObject result;
	private GameObject buying;
	private GameObject unfortunately;
	//menu layers
	private GameObject slidingAreaVeryEasy;
	private GameObject slidingAreaEasy;
	private GameObject slidingAreaMedium;
	private GameObject slidingAreaHard;
	/// <summary>
	/// Size of the chord that the Listen or Play coroutines are showing. It counts consecutive note
	/// entries that share a time and is 1 for a lone note. Both coroutine kinds share this field,
	/// and both put it back to 1 after clearing a chord of two or three.
	/// </summary>
	private int howManyCommon = 1;
	//levels
	public int whichLevel;
	/// <summary>
	/// Lock index chosen through Buying. It starts out relative to the open difficulty page, and
	/// BuyingSongNo turns it into the global Lock0–Lock27 index.
	/// </summary>
	public int thisSongIsUnlocked;

	//variables
	public int skladnik;
	/// <summary>
	/// Current streak of correctly hit notes during PlayBit. A miss resets it to 0.
	/// </summary>
	public int punkty;
	/// <summary>
	/// Running sum of the streak value, added after every note except the first. PlayBit does not
	/// reset it between plays.
	/// </summary>
	public int iloscNutek;
	/// <summary>
	/// Cash earned in the current play: the sum of the streak values at each correct hit. Three
	/// correct hits in a row give 1 + 2 + 3 = 6.
	/// </summary>
	public int gained;
	/// <summary>
	/// Count of correct hits during play. The final note's coroutine turns it into a percentage.
	/// </summary>
	public double score;
	/// <summary>
	/// Set when the learn step just shown was a chord of two notes (isDouble) or three notes
	/// (isTriple). The next LearnUpdate uses it to know how many earlier pads to un-highlight. At
	/// most one of the two is true at a time.
	/// </summary>
	public bool isDouble;
	public bool isTriple;
	/// <summary>
	/// True while a learn session runs. Pad handlers call LearnUpdate only while it is set and the
	/// hit matches a target.
	/// </summary>
	public bool learnStart;
	/// <summary>
	/// Line count of the learn song. LearnUpdate's range checks and end test are measured against
	/// it.
	/// </summary>
	public int endLearnSong;
	/// <summary>
	/// PlayBit and Listen overwrite it from the song number, so the initial 3 only lasts until the
	/// first song starts.
	/// </summary>
	public static int tempo = 3;
	public bool activeMenu;
	public bool activeResult;
	public bool activeBuying;
	private int recordId = 0;
	/// <summary>
	/// Skin index that Start uses to pick one sprite from each array below. Every sprite array
	/// needs an element at this index.
	/// </summary>
	public static int version;
	public SongRecorder recorder;
	public Sprite[] background;
	public Sprite[] kick;
	public Sprite[] tom;
	public Sprite[] tomfx;
	public Sprite[] open;
	public Sprite[] close;
	public Sprite[] ride;
	public Sprite[] stack;
	public Sprite[] floor;
	public Sprite[] tamb;
	public Sprite[] block;
	public Sprite[] cowbell;
	public Sprite[] splash;
	public Sprite[] snore;
	public Sprite[] crash;
	public Sprite[] china;
	public Sprite[] menu;
	public Sprite[] schoulder;
	public Sprite[] play;
	public Sprite[] recStart;
	public Sprite[] recStop;
	public Sprite[] pauseStart;
	public Sprite[] pauseStop;
	public Sprite[] tutorial;
	public Sprite[] change;
	public Sprite[] playBit;
	public Sprite[] listenBit;
	public Sprite[] learnBit;
	public Sprite[] button;
	/// <summary>
	/// Holds only the AudioSource made for the latest Listen note. Each note adds a new component,
	/// so earlier notes keep sounding rather than being cut off.
	/// </summary>
	AudioSource listenSoundSource;
	AudioSource buttonSoundSource;
	AudioSource clickSoundSource;
	AudioSource openingSound;
	AudioSource kickSound;
	AudioSource kick2Sound;
	AudioSource blockSound;
	AudioSource tambSound;
	AudioSource snoreSound;
	AudioSource floorSound;
	AudioSource tomSound;
	AudioSource tom2Sound;
	AudioSource tomFXSound;
	AudioSource splashSound;
	AudioSource stackSound;
	AudioSource crashSound;
	AudioSource chinaSound;
	AudioSource openSound;
	AudioSource closeSound;
	AudioSource rideSound;
	AudioSource cowbellSound;

	private string filename;
	private FileInfo file;
	private bool isRecordOn;
	private bool isPaused;
	private float seconds;
	private bool isOn;
	/// <summary>
	/// True from RecStart to RecStop, except while paused. Pad handlers append to the recording
	/// arrays only while it is set.
	/// </summary>
	private bool isRecording;
	/// <summary>
	/// In-memory copy of the "Player Cash" preference. Update reloads it every frame, so any change
	/// must be written back with SetInt to last longer than one frame.
	/// </summary>
	private int cashHowNow;
	/// <summary>
	/// Folder for the current file operation. Start points it at records/, and the song methods
	/// repoint it at songs/ before reading. MySongWriter builds its own records/ path instead of
	/// using this field.
	/// </summary>
	private string filepath;


	/// <summary>
	/// Runs once when the scene loads. It sets up first-launch data, applies the skin chosen by
	/// CanvasDrumsScene.version, hides purchased locks, creates the audio sources and sets the
	/// panels to their starting state.
	/// </summary>
	void Start () {
		// First launch only. The flag is stored before the scene switch, so the tutorial is shown
		// once. No return follows LoadLevel, so the rest of Start still runs in this call.
		if(PlayerPrefs.GetInt("WasTutorial",0) == 0) {
			PlayerPrefs.SetInt("WasTutorial", 1);
			Application.LoadLevel("Tutorial");
		}
		// Seeds the shop on the first run: all 28 songs get lock value 1, which keeps their lock
		// overlays shown; cash starts at 200; and the flag keeps this block from running again.
		// Saving after each key makes every write persist at once.
		if(PlayerPrefs.GetInt("WasLockedSongs",0) == 0) {
			PlayerPrefs.SetInt("Lock0",1);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("Lock1",1);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("Lock2",1);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("Lock3",1);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("Lock4",1);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("Lock5",1);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("Lock6",1);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("Lock7",1);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("Lock8",1);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("Lock9",1);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("Lock10",1);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("Lock11",1);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("Lock12",1);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("Lock13",1);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("Lock14",1);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("Lock15",1);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("Lock16",1);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("Lock17",1);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("Lock18",1);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("Lock19",1);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("Lock20",1);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("Lock21",1);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("Lock22",1);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("Lock23",1);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("Lock24",1);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("Lock25",1);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("Lock26",1);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("Lock27",1);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("Player Cash",200);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("WasLockedSongs", 1);
			Songs.WriteLineSongsMain();
			PlayerPrefs.Save();
		}

		// Runs on every start, so on the first launch WriteLineSongsMain is called twice.
		Songs.WriteLineSongsMain();
		// Reads the saved cash into the field and shows it in the Cash label.
		cashHowNow = PlayerPrefs.GetInt("Player Cash");
		PlayerPrefs.Save();
		GameObject.Find("Cash").GetComponentInChildren<Text>().text = cashHowNow.ToString();
		PlayerPrefs.Save();

		//recording variable
		isRecording = false;
		filepath = Application.persistentDataPath + "/records/";
		isRecordOn = isPaused = false;
		seconds = 0;

		// Creates the records folder on first use, so GetFiles below and later CreateText calls
		// have a directory.
		if(!Directory.Exists(filepath)){
			Directory.CreateDirectory(filepath);
		}

		// The next recording number is the count of record*.txt files already present, subfolders
		// included. With record0.txt to record2.txt present it is 3, so the next take is named
		// record3.txt.
		recordId = Directory.GetFiles(filepath, "record*.txt", SearchOption.AllDirectories).Length;

		// charging scene images
		GameObject.Find("Background").GetComponentInChildren<Image>().sprite = background[CanvasDrumsScene.version];
		// Applies the chosen skin by giving each pad the sprite at index version from its array.
		// Kick and Kick2 share one array, as do Tom2 and Tom3 and the two splashes, while the pad
		// named Tom takes the tomfx sprite.
		GameObject.Find("Kick").GetComponentInChildren<Image>().sprite = kick[CanvasDrumsScene.version];
		GameObject.Find("Kick2").GetComponentInChildren<Image>().sprite = kick[CanvasDrumsScene.version];
		GameObject.Find("Snore").GetComponentInChildren<Image>().sprite = snore[CanvasDrumsScene.version];
		GameObject.Find("Tom").GetComponentInChildren<Image>().sprite = tomfx[CanvasDrumsScene.version];
		GameObject.Find("Tom2").GetComponentInChildren<Image>().sprite = tom[CanvasDrumsScene.version];
		GameObject.Find("Tom3").GetComponentInChildren<Image>().sprite = tom[CanvasDrumsScene.version];
		GameObject.Find("Floor").GetComponentInChildren<Image>().sprite = floor[CanvasDrumsScene.version];
		GameObject.Find("Splash").GetComponentInChildren<Image>().sprite = splash[CanvasDrumsScene.version];
		GameObject.Find("Splash2").GetComponentInChildren<Image>().sprite = splash[CanvasDrumsScene.version];
		GameObject.Find("Stack").GetComponentInChildren<Image>().sprite = stack[CanvasDrumsScene.version];
		GameObject.Find("Stack").GetComponentInChildren<Image>().sprite = stack[CanvasDrumsScene.version];
		GameObject.Find("Crash").GetComponentInChildren<Image>().sprite = crash[CanvasDrumsScene.version];
		GameObject.Find("China").GetComponentInChildren<Image>().sprite = china[CanvasDrumsScene.version];
		GameObject.Find("Open").GetComponentInChildren<Image>().sprite = open[CanvasDrumsScene.version];
		GameObject.Find("Close").GetComponentInChildren<Image>().sprite = close[CanvasDrumsScene.version];
		GameObject.Find("Ride").GetComponentInChildren<Image>().sprite = ride[CanvasDrumsScene.version];
		GameObject.Find("Block").GetComponentInChildren<Image>().sprite = block[CanvasDrumsScene.version];
		GameObject.Find("Tamb").GetComponentInChildren<Image>().sprite = tamb[CanvasDrumsScene.version];
		GameObject.Find("Cowbell").GetComponentInChildren<Image>().sprite = cowbell[CanvasDrumsScene.version];
		GameObject.Find("Menu").GetComponentInChildren<Image>().sprite = menu[CanvasDrumsScene.version];
		GameObject.Find("Schoulder").GetComponentInChildren<Image>().sprite = schoulder[CanvasDrumsScene.version];
		GameObject.Find("Play").GetComponentInChildren<Image>().sprite = play[CanvasDrumsScene.version];
		GameObject.Find("RecStart").GetComponentInChildren<Image>().sprite = recStart[CanvasDrumsScene.version];
		GameObject.Find("RecStop").GetComponentInChildren<Image>().sprite = recStop[CanvasDrumsScene.version];
		GameObject.Find("PauseStart").GetComponentInChildren<Image>().sprite = pauseStart[CanvasDrumsScene.version];
		GameObject.Find("PauseStop").GetComponentInChildren<Image>().sprite = pauseStop[CanvasDrumsScene.version];
		GameObject.Find("Tutorial").GetComponentInChildren<Image>().sprite = tutorial[CanvasDrumsScene.version];		
		GameObject.Find("Change").GetComponentInChildren<Image>().sprite = change[CanvasDrumsScene.version];
		GameObject.Find("ButtonYes").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		GameObject.Find("ButtonNo").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		GameObject.Find("BackToMenu").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		// Buy buttons inside the lock overlays, seven per page: Lock0–6 on VeryEasy, 7–13 on Easy,
		// 14–20 on Medium and 21–27 on Hard. BuyingSongNo relies on the same grouping.
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Lock0/Button").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Lock1/Button").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Lock2/Button").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Lock3/Button").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Lock4/Button").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Lock5/Button").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Lock6/Button").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Lock7/Button").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Lock8/Button").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Lock9/Button").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Lock10/Button").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Lock11/Button").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Lock12/Button").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Lock13/Button").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Lock14/Button").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Lock15/Button").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Lock16/Button").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Lock17/Button").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Lock18/Button").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Lock19/Button").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Lock20/Button").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Lock21/Button").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Lock22/Button").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Lock23/Button").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Lock24/Button").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Lock25/Button").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Lock26/Button").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Lock27/Button").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		// bity
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Song/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		// Each page lists ten song rows, Song and Song1 to Song9, and every row has play, learn
		// and listen buttons that are skinned the same way.
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Song1/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Song2/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Song3/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Song4/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Song5/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Song6/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Song7/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Song8/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Song9/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Song/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Song1/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Song2/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Song3/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Song4/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Song5/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Song6/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Song7/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Song8/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Song9/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Song/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Song1/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Song2/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Song3/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Song4/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Song5/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Song6/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Song7/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Song8/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Song9/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Song/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Song1/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Song2/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Song3/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Song4/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Song5/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Song6/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Song7/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Song8/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Song9/PlayBit").GetComponentInChildren<Image>().sprite = playBit[CanvasDrumsScene.version];

		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Song/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Song1/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Song2/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Song3/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Song4/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Song5/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Song6/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Song7/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Song8/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Song9/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Song/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Song1/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Song2/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Song3/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Song4/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Song5/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Song6/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Song7/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Song8/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Song9/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Song/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Song1/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Song2/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Song3/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Song4/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Song5/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Song6/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Song7/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Song8/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Song9/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Song/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Song1/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Song2/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Song3/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Song4/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Song5/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Song6/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Song7/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Song8/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Song9/LearnBit").GetComponentInChildren<Image>().sprite = learnBit[CanvasDrumsScene.version];

		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Song/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Song1/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Song2/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Song3/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Song4/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Song5/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Song6/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Song7/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Song8/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaVeryEasy/SlidingImage/Song9/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Song/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Song1/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Song2/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Song3/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Song4/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Song5/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Song6/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Song7/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Song8/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaEasy/SlidingImage/Song9/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Song/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Song1/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Song2/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Song3/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Song4/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Song5/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Song6/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Song7/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Song8/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaMedium/SlidingImage/Song9/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Song/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Song1/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Song2/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Song3/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Song4/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Song5/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Song6/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Song7/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Song8/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];
		GameObject.Find("SlidingAreaHard/SlidingImage/Song9/ListenBit").GetComponentInChildren<Image>().sprite = listenBit[CanvasDrumsScene.version];

		// Only skin 1 recolours the scrollbar handle; other skins keep the color set in the scene.
		if(CanvasDrumsScene.version == 1) {
			GameObject.Find("Scrollbar/Sliding Area/Handle").GetComponentInChildren<Image>().color = Color.green;
		}

		GameObject.Find("Hard").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		GameObject.Find("Medium").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		GameObject.Find("Easy").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		GameObject.Find("VeryEasy").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];
		GameObject.Find("BackToFun").GetComponentInChildren<Image>().sprite = button[CanvasDrumsScene.version];

		// Hides the lock overlay of every song whose LockN value is 0, which marks a bought song.
		// GetInt returns 0 for a missing key, so a key that was never written also counts as
		// bought. GameObject.Find only returns active objects, so this loop must run before panels
		// are hidden. The loop's own i hides the field i.
		for(int i = 0; i < 28; i++) {
			String name = "Lock"+i;
			int lockState = PlayerPrefs.GetInt(name);
			if(lockState == 0) {
				GameObject.Find(name).SetActive(false);
			}
		}

		//create an audio source for each sound we play
		//then we load the assets we need from resources
		openingSound = gameObject.AddComponent<AudioSource>();
		// One AudioSource per pad lets pads sound over one another. Clips load from
		// Resources/MenuSounds, and those names match the "MenuSounds/<pad>" paths that recording
		// stores.
		kickSound = gameObject.AddComponent<AudioSource>();
		kick2Sound = gameObject.AddComponent<AudioSource>();
		blockSound = gameObject.AddComponent<AudioSource>();
		tambSound = gameObject.AddComponent<AudioSource>();
		snoreSound = gameObject.AddComponent<AudioSource>();
		floorSound = gameObject.AddComponent<AudioSource>();
		tomSound = gameObject.AddComponent<AudioSource>();
		tom2Sound = gameObject.AddComponent<AudioSource>();
		tomFXSound = gameObject.AddComponent<AudioSource>();
		splashSound = gameObject.AddComponent<AudioSource>();
		stackSound = gameObject.AddComponent<AudioSource>();
		crashSound = gameObject.AddComponent<AudioSource>();
		chinaSound = gameObject.AddComponent<AudioSource>();
		openSound = gameObject.AddComponent<AudioSource>();
		closeSound = gameObject.AddComponent<AudioSource>();
		rideSound = gameObject.AddComponent<AudioSource>();
		cowbellSound = gameObject.AddComponent<AudioSource>();

		kickSound.clip = Resources.Load("MenuSounds/Kick") as AudioClip;;
		kick2Sound.clip = Resources.Load("MenuSounds/Kick2") as AudioClip;;
		snoreSound.clip = Resources.Load("MenuSounds/Snore") as AudioClip;;
		tomSound.clip = Resources.Load("MenuSounds/Tom") as AudioClip;;
		tom2Sound.clip = Resources.Load("MenuSounds/Tom2") as AudioClip;;
		tomFXSound.clip = Resources.Load("MenuSounds/TomFX") as AudioClip;;
		floorSound.clip = Resources.Load("MenuSounds/Floor") as AudioClip;;
		splashSound.clip = Resources.Load("MenuSounds/Splash") as AudioClip;;
		stackSound.clip = Resources.Load("MenuSounds/Stack") as AudioClip;;
		crashSound.clip = Resources.Load("MenuSounds/Crash") as AudioClip;;
		chinaSound.clip = Resources.Load("MenuSounds/China") as AudioClip;;
		openSound.clip = Resources.Load("MenuSounds/Open") as AudioClip;;
		closeSound.clip = Resources.Load("MenuSounds/Close") as AudioClip;;
		rideSound.clip = Resources.Load("MenuSounds/Ride") as AudioClip;;
		blockSound.clip = Resources.Load("MenuSounds/Block") as AudioClip;;
		tambSound.clip = Resources.Load("MenuSounds/Tamb") as AudioClip;;
		cowbellSound.clip = Resources.Load("MenuSounds/Cowbell") as AudioClip;;

		// Plays the opening sound once as the scene starts.
		clickSoundSource = gameObject.AddComponent<AudioSource> ();
		clickSoundSource.clip = Resources.Load ("MenuSounds/Opens") as AudioClip;
		clickSoundSource.Play ();

		// Shared click for the record, pause, tutorial and change buttons. Menu, Scheduler and
		// Play instead add a fresh AudioSource on every press.
		buttonSoundSource = gameObject.AddComponent<AudioSource> ();
		buttonSoundSource.clip = Resources.Load ("MenuSounds/Button1") as AudioClip;

		// Cached now because MenuList later reactivates these areas, and GameObject.Find cannot
		// locate an inactive object.
		slidingAreaVeryEasy = GameObject.Find("SlidingAreaVeryEasy");
		slidingAreaEasy = GameObject.Find("SlidingAreaEasy");
		slidingAreaMedium = GameObject.Find("SlidingAreaMedium");
		slidingAreaHard = GameObject.Find("SlidingAreaHard");

		// Each panel is found while still active, kept in a field and then hidden; later code
		// shows it again through that field.
		menuMenu = GameObject.Find ("MenuList");
		menuMenu.SetActive (false);
		activeMenu = false;

		result = GameObject.Find ("Result");
		result.SetActive (false);
		activeResult = false;

		buying = GameObject.Find ("Buying");
		buying.SetActive (false);
		activeBuying = false;

		unfortunately = GameObject.Find ("Unfortunately");
		unfortunately.SetActive (false);

		// Tamb, Block and Cowbell share one spot on screen. Tamb shows first, and Change or the
		// song methods switch between the three.
		GameObject.Find ("Tamb").GetComponent<Image> ().enabled = true;
		GameObject.Find ("Block").GetComponent<Image> ().enabled = false;
		GameObject.Find ("Cowbell").GetComponent<Image> ().enabled = false;

		// Record controls start idle, with only RecStart visible until a recording begins.
		GameObject.Find("RecStart").GetComponent<Image>().enabled = true;
		GameObject.Find("RecStop").GetComponent<Image>().enabled = false;
		GameObject.Find("PauseStart").GetComponent<Image>().enabled = false;
		GameObject.Find("PauseStop").GetComponent<Image>().enabled = false;
	}


	/// <summary>
	/// Reloads cash every frame. Each pad hit restarts timer, so the switch to the "Comercial"
	/// scene happens 30 s after the last hit.
	/// </summary>
	void Update () {
		cashHowNow = PlayerPrefs.GetInt("Player Cash");
		if(timer.ElapsedMilliseconds > 30000) {
			Application.LoadLevel("Comercial");
		}
	}


	/// <summary>
	/// Shows only the tambourine image; GetBlock and GetCowbell do the same for their pads. The
	/// song methods call these so that the pad a song needs is visible.
	/// </summary>
	void GetTamb () {
		GameObject.Find ("Tamb").GetComponent<Image> ().enabled = true;
		GameObject.Find ("Block").GetComponent<Image> ().enabled = false;
		GameObject.Find ("Cowbell").GetComponent<Image> ().enabled = false;
	}


	void GetCowbell () {
		GameObject.Find ("Tamb").GetComponent<Image> ().enabled = false;
		GameObject.Find ("Block").GetComponent<Image> ().enabled = false;
		GameObject.Find ("Cowbell").GetComponent<Image> ().enabled = true;
	}


	void GetBlock () {
		GameObject.Find ("Tamb").GetComponent<Image> ().enabled = false;
		GameObject.Find ("Block").GetComponent<Image> ().enabled = true;
		GameObject.Find ("Cowbell").GetComponent<Image> ().enabled = false;
	}


	/// <summary>
	/// Called from a lock's buy button with that lock's position on the current page. The index
	/// stays page-relative until BuyingSongNo converts it.
	/// </summary>
	public void Buying(int lockToBuy) {
		thisSongIsUnlocked = lockToBuy;
		buying.SetActive (true);
	}


	/// <summary>
	/// A song costs 20. With 25 cash the purchase leaves 5; with 19 the Unfortunately panel appears
	/// and nothing is stored. On success the lock is written first, then the cash, and both are
	/// saved before the drums scene is loaded.
	/// </summary>
	public void ButtonYes () {
		// More than 19 means at least 20, the price.
		if(cashHowNow > 19) {
			cashHowNow = cashHowNow - 20;
			UnityEngine.Debug.Log(cashHowNow);
			BuyingSongNo();
			PlayerPrefs.SetInt("Player Cash", cashHowNow);
			PlayerPrefs.Save();
			Application.LoadLevel("drums");
		} else {
			unfortunately.SetActive (true);
		}
	}


	/// <summary>
	/// Converts the page-relative index to a global lock number at seven locks per page: index 3 on
	/// page 2 (Medium) becomes Lock17. Storing 0 marks the song as bought, so Start's lock loop
	/// hides its overlay. A whichLevel outside 0–3 leaves the index as it is.
	/// </summary>
	public void BuyingSongNo () {
		if(whichLevel == 0) {
			thisSongIsUnlocked = thisSongIsUnlocked;
		} else if(whichLevel == 1) {
			thisSongIsUnlocked = thisSongIsUnlocked + 7;
		} else if(whichLevel == 2) {
			thisSongIsUnlocked = thisSongIsUnlocked + 14;
		} else if(whichLevel == 3) {
			thisSongIsUnlocked = thisSongIsUnlocked + 21;
		}

		String name = "Lock" + thisSongIsUnlocked;
		PlayerPrefs.SetInt(name, 0);
		PlayerPrefs.Save();
	}


	/// <summary>
	/// Closes both the not-enough-cash notice and the purchase dialog under it.
	/// </summary>
	public void ButtonBackToMenu () {
		unfortunately.SetActive (false);
		buying.SetActive (false);
	}


	public void ButtonNo () {
		buying.SetActive (false);
	}


	/// <summary>
	/// Begins a learn session. The menu button is disabled and greyed until LearnUpdate reaches the
	/// end. The song's first pad is lit at once, and a hit on it makes the first LearnUpdate call.
	/// </summary>
	public void LearnStart (int bitNumber) {
		GameObject.Find ("Menu").GetComponent<Button> ().enabled = false;
		GameObject.Find ("Menu").GetComponent<Image> ().color = Color.gray;
		menuMenu.SetActive (false);
		activeMenu = false;
		
		learnStart = true;
		p = 1;
		
		filepath = Application.persistentDataPath + "/songs/";
		// Button number plus page offset gives the song number: button 3 on the Medium page
		// (skladnik 20) reads "Bit noo 23.txt".
		bitNumber = bitNumber + skladnik;
		// Songs 33 and 34 use the tambourine, 27 and 28 the block, and 32 and 39 the cowbell, so
		// the matching pad is made visible. Other songs keep whichever of the three is showing.
		if(bitNumber == 33 || bitNumber == 34){
			GetTamb();
		} else if(bitNumber == 27 || bitNumber == 28){
			GetBlock();
		} else if(bitNumber == 32 || bitNumber == 39){
			GetCowbell();
		}
		string intBit = bitNumber.ToString ();
		string nameOfSong = "Bit noo " + intBit;
		
		file = new FileInfo(filepath + nameOfSong +".txt");
		
		
		// The file must exist, and every line must contain a space, so that words[1] exists for
		// each line below.
		string[] lines = System.IO.File.ReadAllLines(filepath + nameOfSong +".txt");
		
		endLearnSong = lines.Length;
		
		// Splits each line on spaces. The time stays as text and is parsed only when two times are
		// compared.
		for(int o = 0; o<lines.Length; o++) {
			string lines_Read = lines[o];
			string[] words = lines_Read.Split(' ');
			SongTimeReaderLearn[o] = words [0];
			SongReaderLearn[o] = words [1];
		}

		// Lights the first pad and makes it the only target. drumShouldBe2 and drumShouldBe3 keep
		// whatever values they already hold.
		GameObject.Find (SongReaderLearn[0]).GetComponentInChildren<Image> ().color = Color.blue;
		GameObject.Find (SongReaderLearn[0]).GetComponent<Image> ().rectTransform.sizeDelta += new Vector2 (15, 15);
		drumShouldBe = SongReaderLearn [0];

		UnityEngine.Debug.Log (SongReaderLearn[0]);
	}


	/// <summary>
	/// Called by a pad handler when a hit matches a target. It clears the group shown last, then
	/// shows the next group of one, two or three notes that share a time, sets the targets and
	/// moves p past that group. Once p nears the end of the song, it clears everything and closes
	/// the session.
	/// </summary>
	public void LearnUpdate () {
		// Un-highlights the previous group. Because p was left just past the group it showed, that
		// group is p-1 for a single note, p-1 and p-2 for a pair, and p-1 to p-3 for a triple.
		if(p < endLearnSong - 1) {
			if(isDouble == false && isTriple == false){
				GameObject.Find (SongReaderLearn [p - 1]).GetComponentInChildren<Image> ().color = Color.white;
				GameObject.Find (SongReaderLearn [p - 1]).GetComponent<Image> ().rectTransform.sizeDelta -= new Vector2 (15, 15);
			} else if(isDouble == true && isTriple == false) {
				GameObject.Find (SongReaderLearn [p - 1]).GetComponentInChildren<Image> ().color = Color.white;
				GameObject.Find (SongReaderLearn [p - 1]).GetComponent<Image> ().rectTransform.sizeDelta -= new Vector2 (15, 15);
				GameObject.Find (SongReaderLearn [p - 2]).GetComponentInChildren<Image> ().color = Color.white;
				GameObject.Find (SongReaderLearn [p - 2]).GetComponent<Image> ().rectTransform.sizeDelta -= new Vector2 (15, 15);
				isDouble = false;
			} else if(isDouble == false && isTriple == true) {
				GameObject.Find (SongReaderLearn [p - 1]).GetComponentInChildren<Image> ().color = Color.white;
				GameObject.Find (SongReaderLearn [p - 1]).GetComponent<Image> ().rectTransform.sizeDelta -= new Vector2 (15, 15);
				GameObject.Find (SongReaderLearn [p - 2]).GetComponentInChildren<Image> ().color = Color.white;
				GameObject.Find (SongReaderLearn [p - 2]).GetComponent<Image> ().rectTransform.sizeDelta -= new Vector2 (15, 15);
				GameObject.Find (SongReaderLearn [p - 3]).GetComponentInChildren<Image> ().color = Color.white;
				GameObject.Find (SongReaderLearn [p - 3]).GetComponent<Image> ().rectTransform.sizeDelta -= new Vector2 (15, 15);
				isTriple = false;
			}
			UnityEngine.Debug.Log (p);
		}

		// Equal times on adjacent entries form a chord, and a third equal time makes a triple.
		// Take a 12-line song with times 500, 1000, 1000, 1000, 1500 at indexes 0–4 and p = 1.
		// Entries 1–3 light as a triple, p becomes 3 here and 4 after the final p++, and the next
		// call clears entries 3, 2 and 1.
		if (p < endLearnSong - 1 && float.Parse (SongTimeReaderLearn [p]) == float.Parse (SongTimeReaderLearn [p + 1])) {
			if (p + 1 != endLearnSong && float.Parse (SongTimeReaderLearn [p + 1]) == float.Parse (SongTimeReaderLearn [p + 2])) {
				GameObject.Find (SongReaderLearn [p]).GetComponentInChildren<Image> ().color = Color.blue;
				GameObject.Find (SongReaderLearn [p]).GetComponent<Image> ().rectTransform.sizeDelta += new Vector2 (15, 15);
				GameObject.Find (SongReaderLearn [p + 1]).GetComponentInChildren<Image> ().color = Color.blue;
				GameObject.Find (SongReaderLearn [p + 1]).GetComponent<Image> ().rectTransform.sizeDelta += new Vector2 (15, 15);
				GameObject.Find (SongReaderLearn [p + 2]).GetComponentInChildren<Image> ().color = Color.blue;
				GameObject.Find (SongReaderLearn [p + 2]).GetComponent<Image> ().rectTransform.sizeDelta += new Vector2 (15, 15);
				isTriple = true;
				drumShouldBe = SongReaderLearn [p];
				drumShouldBe2 = SongReaderLearn [p+ 1];
				drumShouldBe3 = SongReaderLearn [p+ 2];
				// Two steps here and one more at the end put p just past the triple.
				p++;
				p++;
			} else {
				GameObject.Find (SongReaderLearn [p]).GetComponentInChildren<Image> ().color = Color.blue;
				GameObject.Find (SongReaderLearn [p]).GetComponent<Image> ().rectTransform.sizeDelta += new Vector2 (15, 15);
				GameObject.Find (SongReaderLearn [p + 1]).GetComponentInChildren<Image> ().color = Color.blue;
				GameObject.Find (SongReaderLearn [p + 1]).GetComponent<Image> ().rectTransform.sizeDelta += new Vector2 (15, 15);
				isDouble = true;
				drumShouldBe = SongReaderLearn [p];
				drumShouldBe2 = SongReaderLearn [p + 1];
				drumShouldBe3 = "nothing";
				// One step here plus the final p++ puts p just past the pair.
				p++;
			}

		} else if (p < endLearnSong - 1){

			// A lone note. Only the final p++ moves p past it, and the unused target slots are set
			// to "nothing".
			GameObject.Find (SongReaderLearn [p]).GetComponentInChildren<Image> ().color = Color.blue;
			GameObject.Find (SongReaderLearn [p]).GetComponent<Image> ().rectTransform.sizeDelta += new Vector2 (15, 15);
			drumShouldBe = SongReaderLearn[p];
			drumShouldBe2 = "nothing";
			drumShouldBe3 = "nothing";
		}

		// End test. Once p passes endLearnSong - 4, the session closes in the same call that
		// showed the group. With 10 lines this happens when p reaches 7, so that group is lit and
		// cleared at once. The targets become "nothing", so no later hit matches and LearnUpdate
		// is not called again.
		if(p > endLearnSong - 4){
			drumShouldBe = "nothing";
			drumShouldBe2 = "nothing";
			drumShouldBe3 = "nothing";
			// Clears the group just shown. p has not had its final increment here, so a single
			// note is at p, a pair at p and p-1, and a triple at p-2 to p.
			if(isDouble == false && isTriple == false){
				GameObject.Find (SongReaderLearn [p]).GetComponentInChildren<Image> ().color = Color.white;
				GameObject.Find (SongReaderLearn [p]).GetComponent<Image> ().rectTransform.sizeDelta -= new Vector2 (15, 15);
			} else if(isDouble == true && isTriple == false) {
				GameObject.Find (SongReaderLearn [p]).GetComponentInChildren<Image> ().color = Color.white;
				GameObject.Find (SongReaderLearn [p]).GetComponent<Image> ().rectTransform.sizeDelta -= new Vector2 (15, 15);
				GameObject.Find (SongReaderLearn [p - 1]).GetComponentInChildren<Image> ().color = Color.white;
				GameObject.Find (SongReaderLearn [p - 1]).GetComponent<Image> ().rectTransform.sizeDelta -= new Vector2 (15, 15);
				isDouble = false;
			} else if(isDouble == false && isTriple == true) {
				GameObject.Find (SongReaderLearn [p - 1]).GetComponentInChildren<Image> ().color = Color.white;
				GameObject.Find (SongReaderLearn [p - 1]).GetComponent<Image> ().rectTransform.sizeDelta -= new Vector2 (15, 15);
				GameObject.Find (SongReaderLearn [p - 2]).GetComponentInChildren<Image> ().color = Color.white;
				GameObject.Find (SongReaderLearn [p - 2]).GetComponent<Image> ().rectTransform.sizeDelta -= new Vector2 (15, 15);
				GameObject.Find (SongReaderLearn [p]).GetComponentInChildren<Image> ().color = Color.white;
				GameObject.Find (SongReaderLearn [p]).GetComponent<Image> ().rectTransform.sizeDelta -= new Vector2 (15, 15);
				isTriple = false;
			}
			// Restores the menu button that LearnStart greyed out.
			GameObject.Find ("Menu").GetComponent<Button> ().enabled = true;
			GameObject.Find ("Menu").GetComponent<Image> ().color = Color.white;
			learnStart = false;
			isDouble = false;
			isTriple = false;
			UnityEngine.Debug.Log ("DONE");
		} else {
			p++;
		}
		UnityEngine.Debug.Log (drumShouldBe);
		UnityEngine.Debug.Log (drumShouldBe2);
		UnityEngine.Debug.Log (drumShouldBe3);
	}


	/// <summary>
	/// Starts a scored play. It hides the record and play controls, reads the song into the Play
	/// arrays and starts one WaitFunctionPlay coroutine per line straight away. The coroutine for
	/// the final line shows the result and brings the controls back.
	/// </summary>
	public void PlayBit(int bitNumber){
		score = 0;
		gained = 0;
		GameObject.Find ("Menu").GetComponent<Button> ().enabled = false;
		GameObject.Find("RecStart").GetComponent<Image>().enabled = false;
		GameObject.Find("RecStop").GetComponent<Image>().enabled = false;
		GameObject.Find("PauseStart").GetComponent<Image>().enabled = false;
		GameObject.Find("PauseStop").GetComponent<Image>().enabled = false;
		GameObject.Find("Play").GetComponent<Image>().enabled = false;
		GameObject.Find ("Menu").GetComponent<Image> ().color = Color.gray;
		menuMenu.SetActive (false);
		activeMenu = false;

		filepath = Application.persistentDataPath + "/songs/";
		bitNumber = bitNumber + skladnik;
		if(bitNumber == 33 || bitNumber == 34){
			GetTamb();
		} else if(bitNumber == 27 || bitNumber == 28){
			GetBlock();
		} else if(bitNumber == 32 || bitNumber == 39){
			GetCowbell();
		}

		// The song number picks the tempo in bands of ten: 0–9 gives 700, 10–19 gives 800, 20–29
		// gives 900 and 30–39 gives 1000. Numbers of 40 and above keep the previous value.
		if(bitNumber < 10) {
			tempo = 700;
		} else if(bitNumber < 20) {
			tempo = 800;
		} else if(bitNumber < 30) {
			tempo = 900;
		} else if(bitNumber < 40) {
			tempo = 1000;
		}
		// Songs 20, 23 and 24 override their band with 700; for song 23 this replaces the 900 set
		// above.
		if(bitNumber == 24 || bitNumber == 23 || bitNumber == 20) {
			tempo = 700;
		}

		string intBit = bitNumber.ToString ();
		string nameOfSong = "Bit noo " + intBit;

		file = new FileInfo(filepath + nameOfSong +".txt");
		
		
		string[] lines = System.IO.File.ReadAllLines(filepath + nameOfSong +".txt");
		

		for(int o = 0; o<lines.Length; o++) {
			string lines_Read = lines[o];
			string[] words = lines_Read.Split(' ');
			SongTimeReaderPlay[o] = words [0];
			SongReaderPlay[o] = words [1];
		}

		// The streak starts at zero for each play; iloscNutek is not reset here.
		punkty = 0;
		UnityEngine.Debug.Log (lines.Length);
		// All coroutines start now and each waits its own time, so song times are offsets from the
		// start of play, not gaps between notes: a line "1500 Snore" acts 1.5 s after PlayBit.
		for(int o = 0; o < lines.Length; o++) {
			UnityEngine.Debug.Log (o);
			StartCoroutine(WaitFunctionPlay(o,lines.Length));

		}
	}


	/// <summary>
	/// Handles one note. After its delay it closes the previous note's window, scores the player's
	/// last hit against that note, clears drumIs and lights this note. The coroutine for the final
	/// line also computes the percentage, pays out the gained cash and restores the controls.
	/// </summary>
	IEnumerator<WaitForSeconds> WaitFunctionPlay(int s, int length)
	{
		// File times are in milliseconds; dividing by 1000 gives the seconds that WaitForSeconds
		// takes.
		float pause = float.Parse (SongTimeReaderPlay [s]) / 1000;
		yield return new WaitForSeconds(pause); 
		if(s > 0) {
			// A time equal to the previous entry's only raises the chord count and clears nothing,
			// so all pads of a chord stay lit together.
			if (float.Parse (SongTimeReaderPlay [s]) == float.Parse (SongTimeReaderPlay [s - 1])) {
				howManyCommon ++;
				UnityEngine.Debug.Log (SongTimeReaderPlay [s]);
				UnityEngine.Debug.Log ("takie same");
			} else if(float.Parse (SongTimeReaderPlay [s]) != float.Parse (SongTimeReaderPlay [s - 1])){
				GameObject.Find (SongReaderPlay [s - 1]).GetComponentInChildren<Image> ().color = Color.white;
				GameObject.Find (SongReaderPlay [s - 1]).GetComponent<Image> ().rectTransform.sizeDelta -= new Vector2 (15, 15);
				if(howManyCommon == 2) {
					GameObject.Find (SongReaderPlay [s - 2]).GetComponentInChildren<Image> ().color = Color.white;
					GameObject.Find (SongReaderPlay [s - 2]).GetComponent<Image> ().rectTransform.sizeDelta -= new Vector2 (15, 15);
					howManyCommon = 1;
				} else if(howManyCommon == 3){
					GameObject.Find (SongReaderPlay [s - 2]).GetComponentInChildren<Image> ().color = Color.white;
					GameObject.Find (SongReaderPlay [s - 2]).GetComponent<Image> ().rectTransform.sizeDelta -= new Vector2 (15, 15);
					GameObject.Find (SongReaderPlay [s - 3]).GetComponentInChildren<Image> ().color = Color.white;
					GameObject.Find (SongReaderPlay [s - 3]).GetComponent<Image> ().rectTransform.sizeDelta -= new Vector2 (15, 15);
					howManyCommon = 1;
				}
			}
			// Scoring looks back one note: the pad hit since the previous note appeared must match
			// that note's name. A correct hit grows the streak, adds one to score and adds the
			// streak to gained. A wrong or missing hit resets the streak and blanks the label.
			if (drumIs.Equals (SongReaderPlay [s - 1])) {
				punkty++;
				score ++;
				gained = gained + punkty;
				// Label by streak: 1–2 shows GOOD, 3–4 PERFECT, 5–6 AVESOME and 7–8 MASTER OF
				// DRUMS. From 9 on, no branch matches and the last label stays.
				if (punkty < 3) {
					GameObject.Find ("Debug").GetComponent<Text> ().text = "GOOD!";
					GameObject.Find ("Debug").GetComponent<Text> ().color = Color.red;
					UnityEngine.Debug.Log ("punkty");
				} else if (punkty < 5) {
					GameObject.Find ("Debug").GetComponent<Text> ().text = "PERFECT!";
					GameObject.Find ("Debug").GetComponent<Text> ().color = Color.yellow;
					UnityEngine.Debug.Log ("punkty");
				} else if (punkty < 7) {
					GameObject.Find ("Debug").GetComponent<Text> ().text = "AVESOME!";
					GameObject.Find ("Debug").GetComponent<Text> ().color = Color.green;
					UnityEngine.Debug.Log ("punkty");
				} else if (punkty < 9) {
					GameObject.Find ("Debug").GetComponent<Text> ().text = "MASTER OF DRUMS!";
					GameObject.Find ("Debug").GetComponent<Text> ().color = Color.blue;
					UnityEngine.Debug.Log ("punkty");
				}
			} else {
				punkty = 0;
				GameObject.Find ("Debug").GetComponent<Text> ().text = "";
				GameObject.Find ("Debug").GetComponent<Text> ().color = Color.white;
			}
			iloscNutek = iloscNutek + punkty;
		}
		// Clears the last hit, so the next window counts only hits made after this note appeared.
		drumIs = "nothing";

		GameObject.Find (SongReaderPlay [s]).GetComponentInChildren<Image> ().color = Color.blue;
		GameObject.Find (SongReaderPlay [s]).GetComponent<Image> ().rectTransform.sizeDelta += new Vector2 (15, 15);
		// At the final note, score becomes the share of the length - 1 scored windows that were
		// hit: 8 of 10 gives 80. Math.Ceiling below rounds it up for display, so 66.67 shows as
		// 67.
		if (s == length - 1) {
			score = score/(length-1)*100;
			GameObject.Find (SongReaderPlay [s]).GetComponentInChildren<Image> ().color = Color.white;
			GameObject.Find (SongReaderPlay [s]).GetComponent<Image> ().rectTransform.sizeDelta -= new Vector2 (15, 15);
			// The other members of a chord that ends the song are cleared too.
			for (int c = 1; c < howManyCommon; c++) {
				GameObject.Find (SongReaderPlay [s - c]).GetComponentInChildren<Image> ().color = Color.white;
				GameObject.Find (SongReaderPlay [s - c]).GetComponent<Image> ().rectTransform.sizeDelta -= new Vector2 (15, 15);
			}
			// The result panel was cached and hidden in Start, so it is shown through its field.
			result.SetActive (true);
			activeResult = true;
			double scoreRound = Math.Ceiling(score);
			GameObject.Find ("Title").GetComponent<Text>().text = "Congratulations!";
			GameObject.Find ("ScoreHow").GetComponent<Text>().text = scoreRound.ToString();
			GameObject.Find ("GainedHow").GetComponent<Text>().text = gained.ToString();
			UnityEngine.Debug.Log(cashHowNow);
			// Adds the gained amount to cash and saves it at once, because Update reloads cash
			// from PlayerPrefs every frame.
			cashHowNow = gained + cashHowNow;
			UnityEngine.Debug.Log(cashHowNow);
			PlayerPrefs.SetInt("Player Cash", cashHowNow);
			PlayerPrefs.Save();
			GameObject.Find("Cash").GetComponentInChildren<Text>().text = cashHowNow.ToString();
			
			GameObject.Find ("Debug").GetComponent<Text> ().text = "";
			GameObject.Find ("Debug").GetComponent<Text> ().color = Color.white;
			GameObject.Find ("Menu").GetComponent<Button> ().enabled = true;
			GameObject.Find ("RecStart").GetComponent<Image> ().enabled = true;
			GameObject.Find ("RecStop").GetComponent<Image> ().enabled = false;
			GameObject.Find ("PauseStart").GetComponent<Image> ().enabled = false;
			GameObject.Find ("PauseStop").GetComponent<Image> ().enabled = false;
			GameObject.Find ("Play").GetComponent<Image> ().enabled = true;
			GameObject.Find ("Menu").GetComponent<Image> ().color = Color.white;
			// Resets the shared chord count for the next Listen or Play.
			howManyCommon = 1;
		}
	}


	/// <summary>
	/// Goes to the same "Comercial" scene that Update loads after 30 s without a hit.
	/// </summary>
	public void BackToFun(){
		Application.LoadLevel ("Comercial");

	}


	/// <summary>
	/// Plays a song back without scoring. Like PlayBit it reads the file and starts one coroutine
	/// per line straight away, but it leaves the record controls as they are. Only the menu button
	/// is disabled, until the final note.
	/// </summary>
	public void Listen(int bitNumber){
		GameObject.Find ("Menu").GetComponent<Button> ().enabled = false;
		GameObject.Find ("Menu").GetComponent<Image> ().color = Color.gray;
		menuMenu.SetActive (false);
		activeMenu = false;
		
		filepath = Application.persistentDataPath + "/songs/";
		bitNumber = bitNumber + skladnik;
		string intBit = bitNumber.ToString ();
		string nameOfSong = "Bit noo " + intBit;
		
		file = new FileInfo(filepath + nameOfSong +".txt");
		
		
		string[] lines = System.IO.File.ReadAllLines(filepath + nameOfSong +".txt");
		if(bitNumber == 33 || bitNumber == 34){
			GetTamb();
		} else if(bitNumber == 27 || bitNumber == 28){
			GetBlock();
		} else if(bitNumber == 32 || bitNumber == 39){
			GetCowbell();
		}

		// Same tempo bands as PlayBit, but without the override for songs 20, 23 and 24.
		if(bitNumber < 10) {
			tempo = 700;
		} else if(bitNumber < 20) {
			tempo = 800;
		} else if(bitNumber < 30) {
			tempo = 900;
		} else if(bitNumber < 40) {
			tempo = 1000;
		}
		
		for(int o = 0; o<lines.Length; o++) {
			string lines_Read = lines[o];
			string[] words = lines_Read.Split(' ');
			SongTimeReaderListen[o] = words [0];
			SongReaderListen[o] = words [1];
		}

		UnityEngine.Debug.Log (bitNumber);
		for(int o = 0; o < lines.Length; o++) {
			StartCoroutine(WaitFunctionListen(o,lines.Length));
			
		}
	}


	/// <summary>
	/// Per-note coroutine for Listen. It does the same chord bookkeeping as WaitFunctionPlay, then
	/// plays the clip at Resources/MenuSounds/&lt;name&gt;, which is why song names must match clip
	/// names.
	/// </summary>
	IEnumerator<WaitForSeconds> WaitFunctionListen(int s, int length)
	{
		float pause = float.Parse (SongTimeReaderListen [s]) / 1000;
		yield return new WaitForSeconds(pause);
		// For the first entry (s = 0) neither branch runs, so it is lit without clearing anything.
		if(s > 0 && float.Parse (SongTimeReaderListen [s]) == float.Parse (SongTimeReaderListen [s - 1])) {
			howManyCommon ++;
		} else if(s > 0 && float.Parse (SongTimeReaderListen [s]) != float.Parse (SongTimeReaderListen [s - 1])) {
			GameObject.Find (SongReaderListen [s - 1]).GetComponentInChildren<Image> ().color = Color.white;
			GameObject.Find (SongReaderListen [s - 1]).GetComponent<Image> ().rectTransform.sizeDelta -= new Vector2 (15, 15);
			if(howManyCommon == 2) {
				GameObject.Find (SongReaderListen [s - 2]).GetComponentInChildren<Image> ().color = Color.white;
				GameObject.Find (SongReaderListen [s - 2]).GetComponent<Image> ().rectTransform.sizeDelta -= new Vector2 (15, 15);
				howManyCommon = 1;
			} else if(howManyCommon == 3){
				GameObject.Find (SongReaderListen [s - 2]).GetComponentInChildren<Image> ().color = Color.white;
				GameObject.Find (SongReaderListen [s - 2]).GetComponent<Image> ().rectTransform.sizeDelta -= new Vector2 (15, 15);
				GameObject.Find (SongReaderListen [s - 3]).GetComponentInChildren<Image> ().color = Color.white;
				GameObject.Find (SongReaderListen [s - 3]).GetComponent<Image> ().rectTransform.sizeDelta -= new Vector2 (15, 15);
				howManyCommon = 1;
			}
		}
			
		GameObject.Find (SongReaderListen [s]).GetComponentInChildren<Image> ().color = Color.blue;
		GameObject.Find (SongReaderListen [s]).GetComponent<Image> ().rectTransform.sizeDelta += new Vector2 (15, 15);
		string audio = "MenuSounds/" + SongReaderListen[s];
		// A new AudioSource per note lets overlapping notes and chords sound together; each added
		// component stays on the object after it finishes playing.
		listenSoundSource = gameObject.AddComponent<AudioSource>();
		listenSoundSource.clip = Resources.Load(audio) as AudioClip;;
		listenSoundSource.Play();
		// The final note is lit and cleared in the same frame. A chord that ends the song is
		// cleared through s-1 and s-2, because s itself is already handled.
		if (s == length - 1) {
			GameObject.Find (SongReaderListen [s]).GetComponentInChildren<Image> ().color = Color.white;
			GameObject.Find (SongReaderListen [s]).GetComponent<Image> ().rectTransform.sizeDelta -= new Vector2(15,15);
			if(howManyCommon == 2) {
				GameObject.Find (SongReaderListen [s - 1]).GetComponentInChildren<Image> ().color = Color.white;
				GameObject.Find (SongReaderListen [s - 1]).GetComponent<Image> ().rectTransform.sizeDelta -= new Vector2 (15, 15);
				howManyCommon = 1;
			} else if(howManyCommon == 3){
				GameObject.Find (SongReaderListen [s - 1]).GetComponentInChildren<Image> ().color = Color.white;
				GameObject.Find (SongReaderListen [s - 1]).GetComponent<Image> ().rectTransform.sizeDelta -= new Vector2 (15, 15);
				GameObject.Find (SongReaderListen [s - 2]).GetComponentInChildren<Image> ().color = Color.white;
				GameObject.Find (SongReaderListen [s - 2]).GetComponent<Image> ().rectTransform.sizeDelta -= new Vector2 (15, 15);
				howManyCommon = 1;
			}
			// Restores the menu button that Listen greyed out.
			GameObject.Find ("Menu").GetComponent<Button> ().enabled = true;
			GameObject.Find ("Menu").GetComponent<Image> ().color = Color.white;
		}
	}


	/// <summary>
	/// Every pad handler below follows this pattern: restart the idle timer, play the pad, store
	/// its name in drumIs for the play and learn checks, advance learn mode on a matching hit, and,
	/// while recording, store the sound path with licznik's reading.
	/// </summary>
	public void Kick()
	{	
		timer.Reset ();
		timer.Start ();
		kickSound.Play();              
		drumIs = "Kick";
		if(learnStart == true) {
			if(drumIs.Equals(drumShouldBe) || drumIs.Equals(drumShouldBe2) || drumIs.Equals(drumShouldBe3)) {
				LearnUpdate();
			}
		}
		if(isRecording == true) {
			// licznik is read here but never reset, so times add up from RecStart: hits at 0.4 s
			// and 1.1 s store 400 and 1100.
			licznik.Stop();
			recordingTime[i] = licznik.ElapsedMilliseconds;
			licznik.Start();
			// The stored path is the Resources path of the pad's clip, the form that MySongWriter
			// writes to the file.
			recording[i] = "MenuSounds/Kick";
			i++;
		}
	}


	public void Kick2()
	{	
		timer.Reset ();
		timer.Start ();
		kick2Sound.Play();             
		drumIs = "Kick2";
		if(learnStart == true) {
			if(drumIs.Equals(drumShouldBe) || drumIs.Equals(drumShouldBe2) || drumIs.Equals(drumShouldBe3)) {
				LearnUpdate();
			}
		}
		if(isRecording == true) {
			licznik.Stop();
			recordingTime[i] = licznik.ElapsedMilliseconds;
			licznik.Start();
			recording[i] = "MenuSounds/Kick2";
			i++;
		}
	}


	public void Snore()
	{	
		timer.Reset ();
		timer.Start ();
		drumIs = "Snore";
		snoreSound.Play();             
		if(learnStart == true) {
			if(drumIs.Equals(drumShouldBe) || drumIs.Equals(drumShouldBe2) || drumIs.Equals(drumShouldBe3)) {
				LearnUpdate();
			}
		}
		if(isRecording == true) {
			licznik.Stop();
			recordingTime[i] = licznik.ElapsedMilliseconds;
			licznik.Start();
			recording[i] = "MenuSounds/Snore";
			i++;
		}
	}


	public void Tom()
	{	
		timer.Reset ();
		timer.Start ();
		drumIs = "Tom";
		tomSound.Play();             
		if(learnStart == true) {
			if(drumIs.Equals(drumShouldBe) || drumIs.Equals(drumShouldBe2) || drumIs.Equals(drumShouldBe3)) {
				LearnUpdate();
			}
		}
		if(isRecording == true) {
			licznik.Stop();
			recordingTime[i] = licznik.ElapsedMilliseconds;
			licznik.Start();
			recording[i] = "MenuSounds/Tom";
			i++;
		}
	}


	public void Tom2()
	{	
		timer.Reset ();
		timer.Start ();
		drumIs = "Tom2";
		tom2Sound.Play();             
		if(learnStart == true) {
			if(drumIs.Equals(drumShouldBe) || drumIs.Equals(drumShouldBe2) || drumIs.Equals(drumShouldBe3)) {
				LearnUpdate();
			}
		}
		if(isRecording == true) {
			licznik.Stop();
			recordingTime[i] = licznik.ElapsedMilliseconds;
			licznik.Start();
			recording[i] = "MenuSounds/Tom2";
			i++;
		}
	}


	public void TomFX()
	{	
		timer.Reset ();
		timer.Start ();
		drumIs = "TomFX";
		tomFXSound.Play();             
		if(learnStart == true) {
			if(drumIs.Equals(drumShouldBe) || drumIs.Equals(drumShouldBe2) || drumIs.Equals(drumShouldBe3)) {
				LearnUpdate();
			}
		}
		if(isRecording == true) {
			licznik.Stop();
			recordingTime[i] = licznik.ElapsedMilliseconds;
			licznik.Start();
			recording[i] = "MenuSounds/TomFX";
			i++;
		}
	}


	public void Floor()
	{	
		timer.Reset ();
		timer.Start ();
		drumIs = "Floor";
		floorSound.Play();             
		if(learnStart == true) {
			if(drumIs.Equals(drumShouldBe) || drumIs.Equals(drumShouldBe2) || drumIs.Equals(drumShouldBe3)) {
				LearnUpdate();
			}
		}
		if(isRecording == true) {
			licznik.Stop();
			recordingTime[i] = licznik.ElapsedMilliseconds;
			licznik.Start();
			recording[i] = "MenuSounds/Floor";
			i++;
		}
	}


	public void Splash()
	{	
		timer.Reset ();
		timer.Start ();
		drumIs = "Splash";
		splashSound.Play();             
		if(learnStart == true) {
			if(drumIs.Equals(drumShouldBe) || drumIs.Equals(drumShouldBe2) || drumIs.Equals(drumShouldBe3)) {
				LearnUpdate();
			}
		}
		if(isRecording == true) {
			licznik.Stop();
			recordingTime[i] = licznik.ElapsedMilliseconds;
			licznik.Start();
			recording[i] = "MenuSounds/Splash";
			i++;
		}
	}


	public void Stack()
	{	
		timer.Reset ();
		timer.Start ();
		drumIs = "Stack";
		stackSound.Play();             
		if(learnStart == true) {
			if(drumIs.Equals(drumShouldBe) || drumIs.Equals(drumShouldBe2) || drumIs.Equals(drumShouldBe3)) {
				LearnUpdate();
			}
		}
		if(isRecording == true) {
			licznik.Stop();
			recordingTime[i] = licznik.ElapsedMilliseconds;
			licznik.Start();
			recording[i] = "MenuSounds/Stack";
			i++;
		}
	}


	public void Crash()
	{	
		timer.Reset ();
		timer.Start ();
		drumIs = "Crash";
		crashSound.Play();             
		if(learnStart == true) {
			if(drumIs.Equals(drumShouldBe) || drumIs.Equals(drumShouldBe2) || drumIs.Equals(drumShouldBe3)) {
				LearnUpdate();
			}
		}
		if(isRecording == true) {
			licznik.Stop();
			recordingTime[i] = licznik.ElapsedMilliseconds;
			licznik.Start();
			recording[i] = "MenuSounds/Crash";
			i++;
		}
	}


	public void China()
	{	
		timer.Reset ();
		timer.Start ();
		drumIs = "China";
		chinaSound.Play();             
		if(learnStart == true) {
			if(drumIs.Equals(drumShouldBe) || drumIs.Equals(drumShouldBe2) || drumIs.Equals(drumShouldBe3)) {
				LearnUpdate();
			}
		}
		if(isRecording == true) {
			licznik.Stop();
			recordingTime[i] = licznik.ElapsedMilliseconds;
			licznik.Start();
			recording[i] = "MenuSounds/China";
			i++;
		}
	}


	public void Open()
	{	
		timer.Reset ();
		timer.Start ();
		drumIs = "Open";
		openSound.Play();             
		if(learnStart == true) {
			if(drumIs.Equals(drumShouldBe) || drumIs.Equals(drumShouldBe2) || drumIs.Equals(drumShouldBe3)) {
				LearnUpdate();
			}
		}
		if(isRecording == true) {
			licznik.Stop();
			recordingTime[i] = licznik.ElapsedMilliseconds;
			licznik.Start();
			recording[i] = "MenuSounds/Open";
			i++;
		}
	}


	public void Close()
	{	
		timer.Reset ();
		timer.Start ();
		drumIs = "Close";
		closeSound.Play();             
		if(learnStart == true) {
			if(drumIs.Equals(drumShouldBe) || drumIs.Equals(drumShouldBe2) || drumIs.Equals(drumShouldBe3)) {
				LearnUpdate();
			}
		}
		if(isRecording == true) {
			licznik.Stop();
			recordingTime[i] = licznik.ElapsedMilliseconds;
			licznik.Start();
			recording[i] = "MenuSounds/Close";
			i++;
		}
	}


	public void Ride()
	{	
		timer.Reset ();
		timer.Start ();
		drumIs = "Ride";
		rideSound.Play();             
		if(learnStart == true) {
			if(drumIs.Equals(drumShouldBe) || drumIs.Equals(drumShouldBe2) || drumIs.Equals(drumShouldBe3)) {
				LearnUpdate();
			}
		}
		if(isRecording == true) {
			licznik.Stop();
			recordingTime[i] = licznik.ElapsedMilliseconds;
			licznik.Start();
			recording[i] = "MenuSounds/Ride";
			i++;
		}
	}


	public void Block()
	{
		timer.Reset ();
		timer.Start ();
		drumIs = "Block";
		blockSound.Play();             
		if(learnStart == true) {
			if(drumIs.Equals(drumShouldBe) || drumIs.Equals(drumShouldBe2) || drumIs.Equals(drumShouldBe3)) {
				LearnUpdate();
			}
		}
		if(isRecording == true) {
			licznik.Stop();
			recordingTime[i] = licznik.ElapsedMilliseconds;
			licznik.Start();
			recording[i] = "MenuSounds/Block";
			i++;
		}
	}


	public void Tamb()
	{
		timer.Reset ();
		timer.Start ();
		drumIs = "Tamb";
		// Tamb is the only pad that sets its volume to full before each hit.
		tambSound.volume = 1;              
		tambSound.Play();             
		if(learnStart == true) {
			if(drumIs.Equals(drumShouldBe) || drumIs.Equals(drumShouldBe2) || drumIs.Equals(drumShouldBe3)) {
				LearnUpdate();
			}
		}
		if(isRecording == true) {
			licznik.Stop();
			recordingTime[i] = licznik.ElapsedMilliseconds;
			licznik.Start();
			recording[i] = "MenuSounds/Tamb";
			i++;
		}
	}


	public void Cowbell()
	{	
		timer.Reset ();
		timer.Start ();
		drumIs = "Cowbell";
		cowbellSound.Play ();             
		if(learnStart == true) {
			if(drumIs.Equals(drumShouldBe) || drumIs.Equals(drumShouldBe2) || drumIs.Equals(drumShouldBe3)) {
				LearnUpdate();
			}
		}
		if(isRecording == true) {
			licznik.Stop();
			recordingTime[i] = licznik.ElapsedMilliseconds;
			licznik.Start();
			recording[i] = "MenuSounds/Cowbell";
			i++;
		}
	}


	/// <summary>
	/// Toggles the song menu. Opening it always returns to the VeryEasy page through MenuList(0),
	/// and each press adds another AudioSource for the click.
	/// </summary>
	public void Menu()
	{	
		clickSoundSource = gameObject.AddComponent<AudioSource> ();
		clickSoundSource.clip = Resources.Load ("MenuSounds/Button1") as AudioClip;
		clickSoundSource.Play ();
		if(activeMenu == true) {
			menuMenu.SetActive (false);
			activeMenu = false;
		} else {
			menuMenu.SetActive (true);
			MenuList (0);
			activeMenu = true;
		}
	}


	/// <summary>
	/// Shows one difficulty page and stores its number in whichLevel and its song offset in
	/// skladnik (0, 10, 20 or 30). Song offsets step by ten, while BuyingSongNo steps locks by
	/// seven. A level outside 0–3 changes nothing.
	/// </summary>
	public void MenuList(int level) {
		
		if(level == 0) {
			whichLevel = 0;
			slidingAreaVeryEasy.SetActive (true);
			slidingAreaEasy.SetActive (false);
			slidingAreaMedium.SetActive (false);
			slidingAreaHard.SetActive (false);

			// The selected tab is tinted yellow and the others white.
			GameObject.Find ("VeryEasy").GetComponent<Image> ().color = Color.yellow;
			GameObject.Find ("Easy").GetComponent<Image> ().color = Color.white;
			GameObject.Find ("Medium").GetComponent<Image> ().color = Color.white;
			GameObject.Find ("Hard").GetComponent<Image> ().color = Color.white;

			skladnik = 0;
			
		} else if(level == 1) {
			whichLevel = 1;
			slidingAreaVeryEasy.SetActive (false);
			slidingAreaEasy.SetActive (true);
			slidingAreaMedium.SetActive (false);
			slidingAreaHard.SetActive (false);

			GameObject.Find ("VeryEasy").GetComponent<Image> ().color = Color.white;
			GameObject.Find ("Easy").GetComponent<Image> ().color = Color.yellow;
			GameObject.Find ("Medium").GetComponent<Image> ().color = Color.white;
			GameObject.Find ("Hard").GetComponent<Image> ().color = Color.white;

			skladnik = 10;
			
		} else if(level == 2) {
			whichLevel = 2;
			slidingAreaVeryEasy.SetActive (false);
			slidingAreaEasy.SetActive (false);
			slidingAreaMedium.SetActive (true);
			slidingAreaHard.SetActive (false);

			GameObject.Find ("VeryEasy").GetComponent<Image> ().color = Color.white;
			GameObject.Find ("Easy").GetComponent<Image> ().color = Color.white;
			GameObject.Find ("Medium").GetComponent<Image> ().color = Color.yellow;
			GameObject.Find ("Hard").GetComponent<Image> ().color = Color.white;

			skladnik = 20;
			
		} else if(level == 3) {
			whichLevel = 3;
			slidingAreaVeryEasy.SetActive (false);
			slidingAreaEasy.SetActive (false);
			slidingAreaMedium.SetActive (false);
			slidingAreaHard.SetActive (true);

			GameObject.Find ("VeryEasy").GetComponent<Image> ().color = Color.white;
			GameObject.Find ("Easy").GetComponent<Image> ().color = Color.white;
			GameObject.Find ("Medium").GetComponent<Image> ().color = Color.white;
			GameObject.Find ("Hard").GetComponent<Image> ().color = Color.yellow;
			skladnik = 30;
		}
	}


	public void Scheduler()
	{	
		clickSoundSource = gameObject.AddComponent<AudioSource> ();
		clickSoundSource.clip = Resources.Load ("MenuSounds/Button1") as AudioClip;;
		clickSoundSource.Play ();
		Application.LoadLevel ("Scheduler");
	}


	/// <summary>
	/// Opens the "Recordings" scene; scored song playback is handled by PlayBit.
	/// </summary>
	public void Play()
	{	
		clickSoundSource = gameObject.AddComponent<AudioSource> ();
		clickSoundSource.clip = Resources.Load ("MenuSounds/Button1") as AudioClip;;
		clickSoundSource.Play ();
		Application.LoadLevel ("Recordings");
	}


	/// <summary>
	/// Starts a take at slot 0 and names it from recordId. licznik starts from zero, because
	/// RecStop resets it after every take.
	/// </summary>
	public void RecStart(){
		buttonSoundSource.Play ();
		GameObject.Find("RecStart").GetComponent<Image>().enabled = false;
		GameObject.Find("RecStop").GetComponent<Image>().enabled = true;
		GameObject.Find("PauseStart").GetComponent<Image>().enabled = true;
		GameObject.Find("PauseStop").GetComponent<Image>().enabled = true;
		GameObject.Find("Play").GetComponent<Image>().enabled = false;
		isRecording = true;
		i = 0;
		licznik.Start ();
		String index = recordId.ToString();
		filename = "record" + index;
	}


	/// <summary>
	/// Ends the take. Clearing isRecording stops pad handlers from appending, licznik is zeroed for
	/// the next take, the i stored hits are written to record&lt;recordId&gt;.txt, and recordId
	/// moves on so the next take gets a new name.
	/// </summary>
	public void RecStop(){
		buttonSoundSource.Play ();
		GameObject.Find("RecStart").GetComponent<Image>().enabled = true;
		GameObject.Find("RecStop").GetComponent<Image>().enabled = false;
		GameObject.Find("PauseStart").GetComponent<Image>().enabled = false;
		GameObject.Find("PauseStop").GetComponent<Image>().enabled = false;
		GameObject.Find("Play").GetComponent<Image>().enabled = true;
		isRecording = false;
		licznik.Reset ();
		MySongWriter ();
		recordId++;
	}


	/// <summary>
	/// While paused, hits are neither stored nor timed, because isRecording is cleared and licznik
	/// stops. Paused time is therefore left out of later hit times.
	/// </summary>
	public void PauseStart(){
		buttonSoundSource.Play ();
		GameObject.Find("RecStart").GetComponent<Image>().enabled = false;
		GameObject.Find("RecStop").GetComponent<Image>().enabled = true;
		GameObject.Find("PauseStart").GetComponent<Image>().enabled = false;
		GameObject.Find("PauseStop").GetComponent<Image>().enabled = true;
		isRecording = false;
		licznik.Stop ();
	}


	/// <summary>
	/// Resumes storing hits, and licznik continues from where PauseStart stopped it.
	/// </summary>
	public void PauseStop(){
		buttonSoundSource.Play ();
		GameObject.Find("RecStart").GetComponent<Image>().enabled = false;
		GameObject.Find("RecStop").GetComponent<Image>().enabled = true;
		GameObject.Find("PauseStart").GetComponent<Image>().enabled = true;
		GameObject.Find("PauseStop").GetComponent<Image>().enabled = false;
		isRecording = true;
		licznik.Start ();
	}


	public void Tutorial(){
		buttonSoundSource.Play ();
		Application.LoadLevel ("Tutorial");
	}


	/// <summary>
	/// Cycles the shared percussion spot Tamb → Block → Cowbell → Tamb, based on which image is
	/// enabled now.
	/// </summary>
	public void Change(){
		buttonSoundSource.Play ();
		if(GameObject.Find ("Tamb").GetComponent<Image> ().enabled){
			GameObject.Find ("Tamb").GetComponent<Image> ().enabled = false;
			GameObject.Find ("Block").GetComponent<Image> ().enabled = true;
			GameObject.Find ("Cowbell").GetComponent<Image> ().enabled = false;
		} else if(GameObject.Find ("Block").GetComponent<Image> ().enabled){
			GameObject.Find ("Tamb").GetComponent<Image> ().enabled = false;
			GameObject.Find ("Block").GetComponent<Image> ().enabled = false;
			GameObject.Find ("Cowbell").GetComponent<Image> ().enabled = true;
		} else {
			GameObject.Find ("Tamb").GetComponent<Image> ().enabled = true;
			GameObject.Find ("Block").GetComponent<Image> ().enabled = false;
			GameObject.Find ("Cowbell").GetComponent<Image> ().enabled = false;
		}
	}

	/// <summary>
	/// Writes one "soundPath elapsedMs" line for each hit of this recording. The column
	/// order is the opposite of the song files, which put the time first.
	/// </summary>
	public void MySongWriter(){
		// The path is built here rather than taken from filepath, which the song methods may have
		// pointed at songs/.
		file = new FileInfo(Application.persistentDataPath + "/records/" + filename +".txt");
		// CreateText starts a new file, replacing any existing file with the same name.
		StreamWriter sw = file.CreateText();
		// The loop variable hides the field i, so this.i is the number of stored hits; with this.i
		// = 3, slots 0 to 2 are written.
		for(int i = 0; i <this.i; i++){
			sw.WriteLine("{0} {1}", recording[i], recordingTime[i]);
		}
		// Closing the writer flushes the buffered lines to the file.
		sw.Close();
	}

}
