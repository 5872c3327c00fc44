/*
 * Reads the instrument list from the gm.txt text resource and passes it, together with the scene's
 * ScrollRect, to CreateScrollInstruments to build one page of buttons. Initialize can be called
 * again with another page number to rebuild the list, after which the view is scrolled back to its
 * left edge.
 */
using UnityEngine;
using System.Text;
using System;
using System.Collections.Generic;
using UnityEngine.UI;


public class InstrumentInitializer : MonoBehaviour {

    List<InstrumentsModel> instruments;
    CreateScrollInstruments creator;

    void Start()
    {
        Initialize();

    }

    public void Initialize(int part = 0)
    {
        creator = GameObject.Find("ScrollView").GetComponent<CreateScrollInstruments>();
        ScrollRect scrollRect = GameObject.Find("ScrollView").GetComponent<ScrollRect>();
        creator.FillButtonList(getAllInstrumentModels(),scrollRect,part);
        // Set after filling, so each rebuilt page starts at the left edge.
        scrollRect.horizontalNormalizedPosition = 0;
    }

    /// <summary>
    /// The first text line, at index 0, is skipped. Each later line is split on '/', field 0 gives
    /// the name, field 2 gives the id, and the key is the line index, so keys start at 1. Example:
    /// a second line of "X/a/5" gives key 1, id 5 and name X.
    /// </summary>
    public Dictionary<int,InstrumentsModel> getAllInstrumentModels()
    {
        TextAsset textAsset = Resources.Load("GM Bank/gm.txt") as TextAsset;
        string text = Encoding.ASCII.GetString(textAsset.bytes);

        string[] linesFromFile = text.Split('\n');

        Dictionary<int, InstrumentsModel> allInstruments = new Dictionary<int, InstrumentsModel>();

        for(int i = 1; i < linesFromFile.Length; i++)
        {
            String[] model = linesFromFile[i].Split('/');
            InstrumentsModel instrument = new InstrumentsModel();
            instrument.id = Int32.Parse(model[2]);
            instrument.name = model[0];
            allInstruments.Add(i, instrument);
        }

        return allInstruments;
    }
}
