using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh run of the game for one test: its own data folder, the engine and the scripts' static
/// state as at start, the console captured, and the host's scene table joined to the engine.
/// </summary>
public class Game : IDisposable
{
    public readonly string data = Directory.CreateTempSubdirectory("drums-").FullName;
    private readonly StringWriter output = new StringWriter();
    private readonly TextWriter console = Console.Out;
    private static readonly IWebProxy defaultProxy = HttpClient.DefaultProxy;

    /// <summary>
    /// Starts the host, unless the test runs Host.Main, which starts it itself.
    /// </summary>
    public Game(bool startHost = true)
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", data);
        foreach (KeyValuePair<FieldInfo, object> start in StartValues())
        {
            bool collection = start.Value is ICollection && !(start.Value is Array);
            start.Key.SetValue(null, collection ? Activator.CreateInstance(start.Value.GetType()) : start.Value);
        }
        Console.SetOut(output);
        if (HttpClient.DefaultProxy == defaultProxy) HttpClient.DefaultProxy = new WebProxy(ClosedPort());
        if (startHost) Host.Start();
    }

    private static Dictionary<FieldInfo, object> startValues;

    /// <summary>
    /// The game's and the engine's static fields as they stood before the first test ran; the
    /// collections among them were empty.
    /// </summary>
    private static Dictionary<FieldInfo, object> StartValues()
    {
        if (startValues == null)
        {
            startValues = typeof(CanvasDrumsScene).Assembly.GetTypes().Concat(typeof(Host).Assembly.GetTypes())
                .Where(t => !t.ContainsGenericParameters)
                .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                .Where(f => !f.IsLiteral && !f.IsInitOnly)
                .ToDictionary(f => f, f => f.GetValue(null));
        }
        return startValues;
    }

    public string Output { get { return output.ToString(); } }

    /// <summary>
    /// Starts the game past its first launch, on the drums scene.
    /// </summary>
    public static Game OnDrums()
    {
        Game game = new Game();
        game.Load("drums");
        return game;
    }

    public void Load(string scene)
    {
        Host.Command("load " + scene);
        Assert.Equal(scene, Application.loadedLevelName);
    }

    /// <summary>
    /// Lets the given game time pass in frames of 20 ms, or of the length given.
    /// </summary>
    public void Step(double seconds, float frame = 0.02f)
    {
        for (double passed = 0; passed < seconds - 1e-6; passed += frame)
        {
            Player.RunFrame(frame);
        }
    }

    public int Count(string text)
    {
        return Output.Split('\n').Count(line => line.Contains(text));
    }

    public static T Script<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectsOfType<T>().Single();
    }

    public static GameObject Find(string name)
    {
        return Player.Find(name, true) ?? GameObject.Find(name);
    }

    public static Image ImageOf(string name)
    {
        return Find(name).GetComponent<Image>();
    }

    public static string TextOf(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    /// <summary>
    /// A local address where nothing listens.
    /// </summary>
    public static string ClosedPort()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        string address = "http://" + listener.LocalEndpoint;
        listener.Stop();
        return address;
    }

    public void Dispose()
    {
        HttpClient.DefaultProxy = defaultProxy;
        Console.SetOut(console);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", null);
        Directory.Delete(data, true);
    }
}
