/*
 * Shows the song number in the Number text and refreshes it every frame from number, which
 * ChangeNumber sets to the given value plus one.
 */
using UnityEngine;
using UnityEngine.UI;

public class NumberScript : MonoBehaviour {

    float number = 1;

	// Use this for initialization
	void Start () {
        int songNumber = (int)number;
        string str = "Song no. " + songNumber.ToString();
        GameObject.Find("Number").GetComponent<Text>().text = str;
	
	}
	
	// Update is called once per frame
	void Update () {
        string str = "Song no. " + number.ToString();
        GameObject.Find("Number").GetComponent<Text>().text = str;
	
	}

    /// <summary>
    /// Example: 0 gives "Song no. 1". Update prints the float as it is, so 2.5 shows as "Song no.
    /// 3.5". Only Start truncates the value to an int.
    /// </summary>
    public void ChangeNumber(float newNumber)
    {
        number = newNumber+1;
    }
}
