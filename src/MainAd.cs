using UnityEngine;


public class MainAd : MonoBehaviour {

	// Update is called once per frame
    void Update()
    {
        // Forwards to the full-screen ad timer every frame, only while no song is selected (-1).
        if (SongVariables.currentSongId == -1)
        {
            FullScreenAd.ShowCommercialBreakInRightTime();
        }
	}
}
