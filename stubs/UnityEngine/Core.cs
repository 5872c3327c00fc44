// Stand-in for the Unity engine's services: application, saved preferences, resources, sound,
// time, input, logging, colours and web requests, as the scripts call them. There is no sound
// device or screen here, so a played sound is printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";

        /// <summary>
        /// The folder named by PERSISTENT_DATA_PATH, else "data" under the current folder.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                path = string.IsNullOrEmpty(path) ? Path.Combine(Directory.GetCurrentDirectory(), "data") : path;
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// The scene changes at the end of the frame.
        /// </summary>
        public static void LoadLevel(string name)
        {
            // Any name is taken here; Unity logs an error and loads nothing for a scene that is
            // not in the build.
            Player.levelToLoad = name;
        }

        public static void Quit()
        {
            Player.quitRequested = true;
        }
    }

    /// <summary>
    /// Kept in PlayerPrefs.json in persistentDataPath, written by Save.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;

        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out string value) && int.TryParse(value, out int number) ? number : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value.ToString(CultureInfo.InvariantCulture);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static void Save()
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }

    /// <summary>
    /// Files under the Resources folder beside the build, addressed by path without the extension.
    /// </summary>
    public static class Resources
    {
        private static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static Object Load(string path)
        {
            string name = Path.GetFileName(path);
            return Files(Path.GetDirectoryName(path)).Where(f => Path.GetFileNameWithoutExtension(f) == name).Select(Asset).FirstOrDefault(a => a != null);
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }

        /// <summary>
        /// The assets in that folder, sorted by name.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object
        {
            return Files(path).Select(Asset).OfType<T>().ToArray();
        }

        private static IEnumerable<string> Files(string folder)
        {
            string directory = Path.Combine(Root, folder ?? "");
            return Directory.Exists(directory) ? Directory.GetFiles(directory).OrderBy(f => f, StringComparer.Ordinal) : Enumerable.Empty<string>();
        }

        private static Object Asset(string file)
        {
            string name = Path.GetRelativePath(Root, Path.ChangeExtension(file, null)).Replace('\\', '/');
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".txt":
                case ".bytes":
                    return new TextAsset { name = name, bytes = File.ReadAllBytes(file) };
                case ".wav":
                case ".ogg":
                case ".mp3":
                    return new AudioClip { name = name };
                case ".png":
                    return new Sprite { name = name };
                default:
                    return null;
            }
        }
    }

    public class TextAsset : Object
    {
        public byte[] bytes { get; internal set; }

        public string text { get { return Encoding.UTF8.GetString(bytes); } }
    }

    /// <summary>
    /// Named by its resource path, e.g. MenuSounds/Kick.
    /// </summary>
    public class AudioClip : Object { }

    public class Sprite : Object { }

    /// <summary>
    /// There is no sound device: Play prints the clip with the game time.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;

        /// <summary>
        /// volume is never read here, while Unity's AudioSource scales the clip's loudness by it.
        /// </summary>
        public void Play()
        {
            string seconds = Player.time.ToString("0.00", CultureInfo.InvariantCulture);
            Debug.Log(clip == null ? "play (no clip) at " + seconds + " s" : "play " + clip.name + " at " + seconds + " s");
        }
    }

    public class CanvasRenderer : Component
    {
        public float alpha = 1;

        public void SetAlpha(float alpha)
        {
            this.alpha = alpha;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        /// <summary>
        /// True while the host holds the key.
        /// </summary>
        public static bool GetKey(KeyCode key)
        {
            return Player.heldKeys.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // Goes to standard output only, with no stack trace; Unity's player also writes the
            // message and its caller's stack to the player log.
            Console.WriteLine(message);
        }
    }

    public enum FontStyle
    {
        Normal,
        Bold
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public abstract class CustomYieldInstruction
    {
        /// <summary>
        /// Unity's CustomYieldInstruction implements IEnumerator, with MoveNext returning
        /// keepWaiting; this one declares only keepWaiting.
        /// </summary>
        public abstract bool keepWaiting { get; }
    }

    /// <summary>
    /// A real HTTP GET; error is null once any response came, else the failure's message.
    /// </summary>
    public class WWW : CustomYieldInstruction
    {
        private readonly Task<string> request;

        public WWW(string url)
        {
            request = Get(url);
        }

        /// <summary>
        /// Any response, even one with a 404 or 500 status, gives null here, and so does a request
        /// still in flight; Unity's WWW reports an HTTP error status in error.
        /// </summary>
        public string error { get { return request.IsCompleted ? request.Result : null; } }

        public override bool keepWaiting { get { return !request.IsCompleted; } }

        private static async Task<string> Get(string url)
        {
            try
            {
                // The five-second timeout belongs to this stub; Unity's WWW has no timeout
                // setting.
                using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) })
                using (HttpResponseMessage response = await client.GetAsync(url))
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color black { get { return new Color(0, 0, 0); } }
        public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }
        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color green { get { return new Color(0, 1, 0); } }
        public static Color blue { get { return new Color(0, 0, 1); } }
        public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }

        /// <summary>
        /// Parses RRGGBB or RRGGBBAA.
        /// </summary>
        public static bool TryParseHexString(string hex, out Color color)
        {
            color = black;
            if ((hex.Length != 6 && hex.Length != 8) || !uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint value))
            {
                return false;
            }
            if (hex.Length == 6) value = value << 8 | 0xFF;
            color = new Color((value >> 24) / 255f, (value >> 16 & 0xFF) / 255f, (value >> 8 & 0xFF) / 255f, (value & 0xFF) / 255f);
            return true;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x + b.x, a.y + b.y);
        }

        public static Vector2 operator -(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x - b.x, a.y - b.y);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
        }
    }
}
