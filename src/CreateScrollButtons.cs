/*
 * Builds the song list. FillButtonList turns each SongModel of the chosen category into a SongView
 * with a display name, a percentage text and three star sprites. GenerateButtons then removes the
 * old buttons tagged song-button, sorts the views by id and creates a button for each song whose
 * id passes a divisibility filter tied to CanvasDrumsScene.version. Owned songs show their stars
 * and percentage, while the others show a lock and a price. A click opens the difficulty scene for
 * an owned song and the buy scene for any other.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Display data for one song button; each star field holds the sprite for one of the three star
/// positions.
/// </summary>
[Serializable]
public class SongView {
    public int id;
    public string name;
    public string percentage;
    public Sprite star1;
    public Sprite star2;
    public Sprite star3;
    public int price;
}

public class CreateScrollButtons : MonoBehaviour {
    public GameObject songButton;
    public Transform contentPanel;

    private List<SongView> songViewList;
    private Sprite[] stars;
    public Sprite[] textures;
    private AudioSource clickSoundSource;

    public void Awake() {
        // Sprites loaded from the SongStars resource folder; FillButtonList uses index 0 for
        // earned stars and index 1 for the rest.
        stars = Resources.LoadAll<Sprite>("SongStars");
        clickSoundSource = this.gameObject.AddComponent<AudioSource>();
        clickSoundSource.clip = Resources.Load("MenuSounds/Button1") as AudioClip;
    }

    public void FillButtonList(List<SongModel> songModels, int category) {
        songViewList = new List<SongView>();
        foreach (SongModel sm in songModels) {
            if (sm.Category == category) {
                SongView sv = new SongView { id = sm.Id, name = sm.Name + " - " + sm.Author, percentage = sm.Percentage.ToString() + "%", price = sm.Price };
                // The stars fill from star1 upward: with Stars == 2, star1 and star2 get stars[0]
                // and star3 gets stars[1]. Any value other than 1, 2 or 3 leaves all three on
                // stars[1].
                if (sm.Stars == 3) {
                    sv.star3 = stars[0];
                    sv.star2 = stars[0];
                    sv.star1 = stars[0];
                } else if (sm.Stars == 2) {
                    sv.star3 = stars[1];
                    sv.star2 = stars[0];
                    sv.star1 = stars[0];
                } else if (sm.Stars == 1) {
                    sv.star3 = stars[1];
                    sv.star2 = stars[1];
                    sv.star1 = stars[0];
                } else {
                    sv.star3 = stars[1];
                    sv.star2 = stars[1];
                    sv.star1 = stars[1];
                }
                songViewList.Add(sv);
            }
        }
        GenerateButtons();
    }

    private void GenerateButtons() {
        GameObject[] tempObjects = GameObject.FindGameObjectsWithTag("song-button");
        for (int i = 0; i < tempObjects.Length; i++) {
            Destroy(tempObjects[i].gameObject);
        }
        // Puts the scrollbar back at its middle each time the list is rebuilt.
        GameObject.Find("Scrollbar").GetComponent<Scrollbar>().value = 0.5f;
        // Sorts by ascending id, so the buttons appear in id order.
        songViewList.Sort((x, y) => Math.Sign(x.id.CompareTo(y.id)));
        List<int> playerSongs = PaymentVariables.GetPlayerSongs();

        foreach (SongView song in songViewList) {
            int left, right;
            // A song is shown when its id divides by left and not by right. Version 0 shows
            // multiples of 2 that are not multiples of 3 (4 is shown, 6 is not). Version 1 shows
            // multiples of 3 that are not multiples of 10. Any other version uses left 1, so only
            // odd ids are shown.
            if (CanvasDrumsScene.version == 0) {
                left = 2; right = 3;
            } else if (CanvasDrumsScene.version == 1) {
                left = 3; right = 10;

            } else {
                left = 1; right = 2;
            }
            if (song.id % left == 0 && song.id % right != 0) {
                GameObject newButton = Instantiate(songButton);
                SongButton button = newButton.GetComponent<SongButton>();
                button.GetComponentInParent<Image>().sprite = textures[CanvasDrumsScene.version];
                button.nameLabel.text = song.name;
                button.percentageLabel.text = song.percentage;
                button.price.text = song.price.ToString();

                // Owned songs hide the lock and price, unowned ones hide the progress and stars;
                // the star sprites are assigned either way.
                if (playerSongs.Contains(song.id)) {
                    button.locked.enabled = false;
                    button.price.enabled = false;
                    button.priceIcon.enabled = false;
                } else {
                    button.percentageLabel.enabled = false;
                    button.star1field.enabled = false;
                    button.star2field.enabled = false;
                    button.star3field.enabled = false;
                }

                button.star1field.sprite = song.star1;
                button.star2field.sprite = song.star2;
                button.star3field.sprite = song.star3;

                AddListener(button.button, song.id);
                newButton.transform.SetParent(contentPanel, false);
                newButton.tag = "song-button";
                button.enabled = false;
            }
        }
    }

    void AddListener(Button button, int id) {
        // The lambda captures this call's id, so each button keeps its own song id.
        button.onClick.AddListener(() => { PlaySong(id); });
    }

    void PlaySong(int songId) {
        clickSoundSource.Play();
        List<int> playerSongs = PaymentVariables.GetPlayerSongs();
        if (playerSongs.Contains(songId)) {
            SongVariables.currentSongId = songId;
            Application.LoadLevel("DifficultyScene");
        } else {
            // Passes the song to the buy scene through static fields on BuyMenuButtonHandler,
            // which are set before the scene loads.
            BuyMenuButtonHandler.productId = songId;
            BuyMenuButtonHandler.isThatASong = true;
            Application.LoadLevel("BuyScene");
        }
    }
}
