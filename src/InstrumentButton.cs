/*
 * Holds inspector-set references to one instrument entry's button, its name text and two images.
 */
using UnityEngine;
using UnityEngine.UI;

public class InstrumentButton : MonoBehaviour {

    public Button button;
    public Text nameLabel;
    public Image image;
    public Image locked;

}
