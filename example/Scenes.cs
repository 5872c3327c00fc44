using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes as the editor would hold them: the scripts on the objects their callers find
/// them on, with their inspector fields set. A scene that is not in this code is empty.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The game comes in three versions, each with its own skin.
    /// </summary>
    public const int Versions = 3;

    public static void Build(string name)
    {
        Console.WriteLine("scene " + name);
        switch (name)
        {
            case "drums":
                Add("Canvas", typeof(CanvasDrumsScene), typeof(BannerAd), typeof(MainAd), typeof(NotificationsScript),
                    typeof(InternetConnectionsUtils), typeof(ExitButttonEvent), typeof(GEAnim), typeof(GEAnimSystem));
                break;
            case "Recordings":
                Add("Canvas", typeof(CanvasRecordingsScene), typeof(NumberScript));
                FillRecordings(Add("ScrollView", typeof(CreateScrollRecordings)));
                break;
            case "Comercial":
                Add("Canvas", typeof(ComercialSceneUtils));
                Add("Analytics", typeof(AnalyticsCommercial));
                break;
            case "DifficultyScene":
                Add("Canvas", typeof(DifficultySceneButtonHandler));
                break;
            case "PlaySongsMenu":
                Add("Canvas", typeof(CategoryController), typeof(GoogleMobileAdsDemoScript));
                Add("ScrollView", typeof(CreateScrollButtons));
                break;
            case "Instruments":
                Add("InstrumentController", typeof(InstrumentInitializer));
                Add("ScrollView", typeof(CreateScrollInstruments));
                Add("Canvas", typeof(InstrumentMenuButtonHandler));
                break;
            case "PianoScene":
                Add("Canvas", typeof(GoogleMobileAdsDemoScript));
                break;
        }
    }

    /// <summary>
    /// The recordings list's caller, which this code does not hold: one entry per
    /// records/recordK.txt, id K and name recordK, keyed 0..n-1 in K's order.
    /// </summary>
    private static void FillRecordings(GameObject scrollView)
    {
        Dictionary<int, RecordingsModel> recordings = new Dictionary<int, RecordingsModel>();
        IEnumerable<int> ids = Directory.GetFiles(Path.Combine(Application.persistentDataPath, "records"), "record*.txt")
            .Select(file => int.Parse(Path.GetFileNameWithoutExtension(file).Substring("record".Length)));
        foreach (int id in ids.OrderBy(id => id))
        {
            recordings.Add(recordings.Count, new RecordingsModel { id = id, name = "record" + id });
        }
        scrollView.GetComponent<CreateScrollRecordings>().FillButtonList(recordings, scrollView.GetComponent<ScrollRect>());
    }

    /// <summary>
    /// An object holding those scripts, each with its inspector fields set.
    /// </summary>
    public static GameObject Add(string objectName, params Type[] scripts)
    {
        GameObject gameObject = new GameObject(objectName);
        foreach (Type script in scripts)
        {
            SetInspectorFields(gameObject.AddComponent(script));
        }
        return gameObject;
    }

    /// <summary>
    /// Sprite arrays get one blank placeholder per version, button fields a prefab of their entry,
    /// and contentPanel a transform.
    /// </summary>
    public static void SetInspectorFields(Component script)
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (field.FieldType == typeof(Sprite[]))
            {
                Sprite[] sprites = new Sprite[Versions];
                for (int version = 0; version < Versions; version++)
                {
                    sprites[version] = new Sprite { name = field.Name + " " + version };
                }
                field.SetValue(script, sprites);
            }
            else if (field.Name == "contentPanel")
            {
                GameObject content = new GameObject("Content");
                content.transform.SetParent(script.transform, false);
                field.SetValue(script, content.transform);
            }
            else if (field.Name == "songButton")
            {
                field.SetValue(script, Prefab(typeof(SongButton)));
            }
            else if (field.Name == "instrumentButton")
            {
                field.SetValue(script, Prefab(typeof(InstrumentButton)));
            }
            else if (field.Name == "recordingsButton")
            {
                field.SetValue(script, Prefab(typeof(RecordingButton)));
            }
        }
    }

    /// <summary>
    /// A prefab holding the entry's script, whose fields point at child Text, Image and Button
    /// parts named after them.
    /// </summary>
    private static GameObject Prefab(Type entry)
    {
        GameObject root = new GameObject(entry.Name);
        Component script = root.AddComponent(entry);
        foreach (FieldInfo field in entry.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
        {
            GameObject part = new GameObject(field.Name);
            part.transform.SetParent(root.transform, false);
            field.SetValue(script, part.AddComponent(field.FieldType));
        }
        return Player.MakePrefab(root);
    }
}
