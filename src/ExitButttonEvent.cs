using UnityEngine;

public class ExitButttonEvent : MonoBehaviour {
    // Update is called once per frame
    void Update() {
        // GetKey stays true while the key is held; Escape also reports the Android back key.
        if (Input.GetKey(KeyCode.Escape)) {
            Application.Quit();
        }
    }
}
