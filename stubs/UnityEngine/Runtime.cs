// Stand-in for the Unity engine, not Unity's code: time, input, the screen, the application,
// saved settings, resources and the value types. The screen is a device here: a screenshot is a
// text file that lists the scene's objects and positions.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => Engine.Step;
        public static float time => Engine.frame * Engine.Step;
        public static float timeSinceLevelLoad => (Engine.frame - Engine.loadFrame) * Engine.Step;
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.heldKey == key;
        public static bool GetMouseButtonDown(int button) => button == 0 && Engine.mouseDown;
    }

    public static class Screen
    {
        public static int width => 1024;
        public static int height => 768;
    }

    public static class Application
    {
        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadLevel(string name)
        {
            Engine.levelToLoad = name;
        }

        public static void Quit()
        {
            Engine.QuitCalled = true;
            System.Console.WriteLine("quit");
        }

        public static void CaptureScreenshot(string filename)
        {
            File.WriteAllLines(filename, Engine.Objects.Select(o => o.name + " " + o.transform.position));
        }
    }

    /// <summary>Kept in a plain text file in the working directory, one key=value a line.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Values.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static void Save()
        {
            File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    /// <summary>Loads from the Resources folder beside the program: an image is a Texture, a sound an
    /// AudioClip, each named after its path there; null where there is none.</summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            var file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path);
            if (File.Exists(file + ".png")) return new Texture { name = path };
            if (File.Exists(file + ".wav")) return new AudioClip { name = path };
            return null;
        }
    }

    public static class Mathf
    {
        public static float Sin(float f) => (float)System.Math.Sin(f);
        public static float Min(float a, float b) => System.Math.Min(a, b);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>The maximum is excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            a = 1;
        }

        public override string ToString() => string.Format(System.Globalization.CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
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

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public override string ToString() => string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class HideInInspector : System.Attribute { }
}
