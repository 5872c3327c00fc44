/*
 * Drives the mode and difficulty selection screen. The player picks a mode and a difficulty in
 * either order. Once both are picked, or as soon as mode 1 is picked (it needs no difficulty), the
 * choices are written into SongVariables and CanvasDrumsScene and the drums scene loads. The picks
 * and their set flags are static, but Start clears the flags and resets the drum-scene statics on
 * each load of this screen. The chosen button is marked by enlarging and bolding its text, which
 * is found by GameObject name.
 */
using UnityEngine;
using UnityEngine.UI;

public class DifficultySceneButtonHandler : MonoBehaviour
{
    AudioSource clickSoundSource;

    private static bool isModeSet = false;
    private static bool isDifficultySet = false;

    /// <summary>
    /// These statics keep the last pick across loads of this screen. Mode 1 starts without a
    /// difficulty pick, so SongVariables.difficulty then takes whatever value is left here, which
    /// is 3 on first use.
    /// </summary>
    private static int difficulty = 3;
    private static int mode = 2;

    void Start()
    {
        CanvasDrumsScene.tempo = 3;
        CanvasDrumsScene.learn = false;
        CanvasDrumsScene.listen = false;
        CanvasDrumsScene.playB = true;
        CanvasDrumsScene.bitNumber = 0;
        clickSoundSource = gameObject.AddComponent<AudioSource>();

        clickSoundSource.clip = Resources.Load("MenuSounds/Button1") as AudioClip;

        isModeSet = false;
        isDifficultySet = false;

    }

    /// <summary>
    /// Modes 2 and 3 wait for a difficulty pick, while mode 1 starts at once. The click sound and
    /// the button mark still run after the LoadLevel call.
    /// </summary>
    public void handleModeButton(int modeId)
    {
        mode = modeId;
        isModeSet = true;
        if (isDifficultySet || modeId == 1)
        {
            SetSongVariables();
            Application.LoadLevel("drums");
        }
        clickSoundSource.Play();
        ChangeModeButtonMarks(modeId);
    }

    public void handleDifficulty(int difficultyLevel)
    {
        difficulty = difficultyLevel;
        isDifficultySet = true;
        if (isModeSet)
        {
            SetSongVariables();
            Application.LoadLevel("drums");
        }
        clickSoundSource.Play();
        ChangeDifficultButtonMarks(difficultyLevel);
    }

    public void handleBackButton()
    {
        // -1 means no song is selected. MainAd and GoogleMobileAdsDemoScript check for this value
        // before they show ads.
        SongVariables.currentSongId = -1;
        clickSoundSource.Play();
        Application.LoadLevel("PlaySongsMenu");
    }

    private void ChangeModeButtonMarks(int modeId)
    {
        FontStyle boldText = FontStyle.Bold;
        int biggerFontSize = 40;

        CleanAllModeMarks();

        Text text = GameObject.Find("Mode" + modeId).GetComponentInChildren<Text>();
        text.fontSize = biggerFontSize;
        text.fontStyle = boldText;
    }

    private void CleanAllModeMarks()
    {
        FontStyle normalText = FontStyle.Normal;
        int normalFontSize = 30;

        for (int i = 1; i <= 3; i++)
        {
            Text text = GameObject.Find("Mode" + i).GetComponentInChildren<Text>();
            text.fontSize = normalFontSize;
            text.fontStyle = normalText;
        }
    }

    /// <summary>
    /// Difficulty buttons are named level1 to level6. The chosen one goes from size 40 to size 60
    /// and bold, after all six are reset.
    /// </summary>
    private void ChangeDifficultButtonMarks(int difficulty)
    {
        FontStyle boldText = FontStyle.Bold;
        int biggerFontSize = 60;

        CleanAllDifficultMarks();

        Text text = GameObject.Find("level" + difficulty).GetComponentInChildren<Text>();
        text.fontSize = biggerFontSize;
        text.fontStyle = boldText;
    }

    private void CleanAllDifficultMarks()
    {

        FontStyle normalText = FontStyle.Normal;
        int normalFontSize = 40;

        for (int i = 1; i <= 6; i++)
        {
            Text text = GameObject.Find("level" + i).GetComponentInChildren<Text>();
            text.fontSize = normalFontSize;
            text.fontStyle = normalText;

        }
    }


    /// <summary>
    /// Mode 1 turns on learn, mode 2 turns on playB and mode 3 turns on listen, and each clears the
    /// other two. Any other mode value leaves all three flags unchanged.
    /// </summary>
    private void SetSongVariables()
    {
        SongVariables.difficulty = difficulty;

        switch (mode)
        {
            case 1:
                CanvasDrumsScene.learn = true;
                CanvasDrumsScene.listen = false;
                CanvasDrumsScene.playB = false;
                break;
            case 2:
                CanvasDrumsScene.learn = false;
                CanvasDrumsScene.listen = false;
                CanvasDrumsScene.playB = true;
                break;
            case 3:
                CanvasDrumsScene.learn = false;
                CanvasDrumsScene.listen = true;
                CanvasDrumsScene.playB = false;
                break;
        }



       
    }
}
