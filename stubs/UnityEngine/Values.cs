// Stand-in for Unity's value types and static services (Time, Screen, Application, Debug, GL,
// PlayerPrefs, JsonUtility, TextEditor). Values are stored, nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red
        {
            get { return new Color(1, 0, 0); }
        }

        public static Color black
        {
            get { return new Color(0, 0, 0); }
        }

        /// <summary>
        /// This compares the channels exactly, whereas Unity's Color equality allows a tiny
        /// tolerance, so colours that differ only slightly compare unequal here.
        /// </summary>
        public static bool operator ==(Color x, Color y)
        {
            return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
        }

        public static bool operator !=(Color x, Color y)
        {
            return !(x == y);
        }

        public override bool Equals(object other)
        {
            return other is Color c && this == c;
        }

        public override int GetHashCode()
        {
            return (r, g, b, a).GetHashCode();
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

        public static Vector2 zero
        {
            get { return new Vector2(0, 0); }
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum ScreenOrientation
    {
        Portrait = 1,
        LandscapeLeft = 3
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        /// <summary>
        /// These are settable, with a fixed 1920x1080 default; in Unity they are read-only and
        /// report the real screen.
        /// </summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
        public static ScreenOrientation orientation { get; set; }
        public static int sleepTimeout { get; set; }
    }

    public static class Application
    {
        public static readonly List<string> openedUrls = new List<string>();

        public static string version
        {
            // This is a fixed value, whereas Unity returns the version set in the player settings.
            get { return "1.0"; }
        }

        /// <summary>
        /// The folder that holds Resources/: the first folder upward from the working directory or
        /// the program that has one, unless a host sets it.
        /// </summary>
        public static string dataPath { get; set; } = FindDataPath();

        /// <summary>
        /// This only records the URL and logs it; Unity hands the URL to the system to open.
        /// </summary>
        public static void OpenURL(string url)
        {
            openedUrls.Add(url);
            Debug.Log("OpenURL " + url);
        }

        static string FindDataPath()
        {
            foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            {
                for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                {
                    if (Directory.Exists(Path.Combine(dir.FullName, "Resources")))
                    {
                        return dir.FullName;
                    }
                }
            }
            return Directory.GetCurrentDirectory();
        }
    }

    public static class GL
    {
        /// <summary>
        /// The body is empty here, whereas Unity clears the current render target.
        /// </summary>
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor)
        {
        }
    }

    public static class Debug
    {
        public static event Action<string> logged;

        public static void Log(object message)
        {
            string line = message == null ? "Null" : message.ToString();
            logged?.Invoke(line);
            if (!quiet)
            {
                Console.WriteLine(line);
            }
        }

        public static void LogException(Exception exception)
        {
            Log(exception.GetType().Name + ": " + exception.Message + "\n" + exception.StackTrace);
        }

        /// <summary>
        /// Stand-in only: keeps the log off the console, for a host that prints the screen instead.
        /// </summary>
        public static bool quiet { get; set; }
    }

    /// <summary>
    /// Kept in a JSON file so that a sign-in survives a restart. The file is a setting: the
    /// UNITY_PLAYERPREFS variable, else playerprefs.json in the user's local data folder.
    /// </summary>
    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, object> values;

        public static string path
        {
            get
            {
                return file ?? Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-standin", "playerprefs.json");
            }
            set
            {
                file = value;
                values = null;
            }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(path) ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(path)) : new Dictionary<string, object>();
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out object v) && v is long n ? (int)n : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            // Each Set writes the whole file at once, whereas Unity keeps changes in memory until
            // Save is called or the app quits.
            Values[key] = (long)value;
            Save();
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllText(path, JsonConvert.SerializeObject(Values));
        }
    }

    public static class JsonUtility
    {
        /// <summary>
        /// Fills the public fields of objectToOverwrite from json; an empty text leaves it as it is.
        /// </summary>
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (!string.IsNullOrEmpty(json))
            {
                JsonConvert.PopulateObject(json, objectToOverwrite);
            }
        }
    }

    public static class GUIUtility
    {
        public static string systemCopyBuffer { get; set; }
    }

    public class TextEditor
    {
        string selected;

        public string text { get; set; }

        public void SelectAll()
        {
            selected = text;
        }

        public void Copy()
        {
            GUIUtility.systemCopyBuffer = selected;
        }
    }
}
