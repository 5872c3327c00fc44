using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inspector-assigned references to the parts of one recording entry.
/// </summary>
public class RecordingButton : MonoBehaviour {

    public Button button;
    public Text nameLabel;

}
