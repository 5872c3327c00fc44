using UnityEngine;

/// <summary>
/// What the buy scene offers: the product's id, and whether it is a song or an instrument.
/// </summary>
public class BuyMenuButtonHandler : MonoBehaviour {

    public static int productId;
    public static bool isThatASong;

}
