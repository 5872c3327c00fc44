using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the Unity player's part: loads the first scene, runs frames in real time while it waits,
/// and runs each command from standard input, one a line, followed by a frame.
/// </summary>
public static class Host
{
    private static readonly Stopwatch clock = Stopwatch.StartNew();
    private static TimeSpan lastFrame;
    private static bool sceneLoaded;

    public static int Main()
    {
        Start();
        BlockingCollection<string> commands = new BlockingCollection<string>();
        TextReader input = Console.In;
        new Thread(() =>
        {
            string line;
            while ((line = input.ReadLine()) != null) commands.Add(line);
            commands.CompleteAdding();
        }) { IsBackground = true }.Start();

        try
        {
            while (!Player.quitRequested && !commands.IsCompleted)
            {
                if (commands.TryTake(out string command, 20))
                {
                    if (!Command(command)) break;
                }
                else
                {
                    Frame();
                }
            }
        }
        finally
        {
            // Unity writes PlayerPrefs to disk when the application quits.
            PlayerPrefs.Save();
        }
        return 0;
    }

    /// <summary>
    /// Joins the scene table to the engine and loads the first scene, drums.
    /// </summary>
    public static void Start()
    {
        Player.BuildScene = name =>
        {
            sceneLoaded = true;
            Scenes.Build(name);
        };
        Application.LoadLevel("drums");
        lastFrame = clock.Elapsed;
        Frame();
    }

    /// <summary>
    /// Runs one command, then a frame. False once the run is over.
    /// </summary>
    public static bool Command(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 2);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        try
        {
            switch (words[0])
            {
                case "":
                    break;
                case "quit":
                    return false;
                case "wait":
                    Stopwatch waited = Stopwatch.StartNew();
                    while (waited.Elapsed.TotalSeconds < double.Parse(argument, CultureInfo.InvariantCulture) && !Player.quitRequested)
                    {
                        Thread.Sleep(20);
                        Frame();
                    }
                    break;
                case "key":
                    KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), argument);
                    Player.heldKeys.Add(key);
                    Frame();
                    Player.heldKeys.Remove(key);
                    break;
                case "show":
                    Console.WriteLine(Show(argument));
                    break;
                case "load":
                    Application.LoadLevel(argument);
                    break;
                case "click":
                    Click(argument);
                    break;
                default:
                    Invoke(line.Trim());
                    break;
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException || e is InvalidCastException)
        {
            Console.WriteLine("cannot read \"" + line.Trim() + "\": " + e.Message);
        }
        Frame();
        return !Player.quitRequested;
    }

    /// <summary>
    /// "Type.Method [arg]": what the scene's button, toggle or slider wired to that public method
    /// of that script does.
    /// </summary>
    private static void Invoke(string command)
    {
        string[] words = command.Split(new[] { ' ' }, 2);
        string[] target = words[0].Split('.');
        MonoBehaviour script = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().Name == target[0]);
        MethodInfo method = script?.GetType().GetMethod(target[target.Length - 1], BindingFlags.Instance | BindingFlags.Public);
        if (method == null)
        {
            Console.WriteLine("no " + words[0] + " in scene " + Application.loadedLevelName);
            return;
        }
        if (method.GetParameters().Length != words.Length - 1)
        {
            Console.WriteLine(words[0] + " takes " + method.GetParameters().Length + " argument(s)");
            return;
        }
        object[] arguments = method.GetParameters()
            .Select(p => Convert.ChangeType(words[1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        try
        {
            method.Invoke(script, arguments);
        }
        catch (TargetInvocationException e)
        {
            Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
        }
    }

    /// <summary>
    /// Clicks the button made at run time whose label shows that text.
    /// </summary>
    private static void Click(string label)
    {
        foreach (MonoBehaviour entry in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
        {
            FieldInfo[] fields = entry.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public);
            FieldInfo button = fields.FirstOrDefault(f => f.FieldType == typeof(Button));
            if (button != null && fields.Any(f => f.GetValue(entry) is Text text && text.text == label))
            {
                ((Button)button.GetValue(entry)).onClick.Invoke();
                return;
            }
        }
        Console.WriteLine("no button " + label);
    }

    /// <summary>
    /// The object's state: active, and its Text, Image and Button as they stand; under it, each
    /// child's state, indented, down the tree.
    /// </summary>
    private static string Show(string objectName)
    {
        GameObject gameObject = Player.Find(objectName, true);
        if (gameObject == null) return objectName + ": none";
        return Show(gameObject, objectName, "");
    }

    private static string Show(GameObject gameObject, string objectName, string indent)
    {
        string state = indent + objectName + ": active " + gameObject.activeInHierarchy;
        foreach (Text text in gameObject.GetComponents<Text>())
        {
            state += "; text \"" + text.text + "\" enabled " + text.enabled + " colour " + text.color + " font size " + text.fontSize;
        }
        foreach (Image image in gameObject.GetComponents<Image>())
        {
            state += "; image enabled " + image.enabled + " colour " + image.color + " size " + image.rectTransform.sizeDelta;
        }
        foreach (Button button in gameObject.GetComponents<Button>())
        {
            state += "; button interactable " + button.interactable;
        }
        for (int child = 0; child < gameObject.transform.childCount; child++)
        {
            GameObject part = gameObject.transform.GetChild(child).gameObject;
            state += Environment.NewLine + Show(part, part.name, indent + "  ");
        }
        return state;
    }

    /// <summary>
    /// A frame as long as the real time since the last one; a frame that loaded a scene is
    /// followed by two more, so the new scene starts, and what its Start set off for the next
    /// frame is done, before the next command.
    /// </summary>
    private static void Frame()
    {
        int left = 1;
        for (int frames = 0; frames < 10 && left > 0; frames++)
        {
            sceneLoaded = false;
            TimeSpan now = clock.Elapsed;
            Player.RunFrame((float)(now - lastFrame).TotalSeconds);
            lastFrame = now;
            left = sceneLoaded ? 2 : left - 1;
        }
    }
}
