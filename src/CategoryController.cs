/*
 * Loads every song once from SongTextDatabase and hands the list, together with the selected
 * category, to the CreateScrollButtons on the ScrollView object, which filters and redraws it; the
 * first list uses category 0, and changeCategory reruns the same filter with the new index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CategoryController : MonoBehaviour {

    private List<SongModel> songs;
    private int currentCategory;
    private CreateScrollButtons creator;

    private void Start() {
        songs = SongTextDatabase.Instance().GetAllSongs();
        creator = GameObject.Find("ScrollView").GetComponent<CreateScrollButtons>();
        creator.FillButtonList(songs, currentCategory);
    }

    public void changeCategory(int newCategory) {
        currentCategory = newCategory;
        creator.FillButtonList(songs, currentCategory);
    }
}
