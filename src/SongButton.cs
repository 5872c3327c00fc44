using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inspector-assigned references to the parts of one song entry.
/// </summary>
public class SongButton : MonoBehaviour {

    public Button button;
    public Text nameLabel;
    public Text percentageLabel;
    public Text price;
    public Image priceIcon;
    public Image locked;
    public Image star1field;
    public Image star2field;
    public Image star3field;

}
