// Stand-in for the Unity engine: time, screen, input, GUI, PlayerPrefs, Application and Debug.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 800 by 480 here, whereas Unity reports the real screen or window size.
        /// </summary>
        public static int width = 800, height = 480;
    }

    public struct Touch { public Vector2 position; }

    public static class Input
    {
        public static bool GetKey(string name) => Engine.keys.Contains(name);
        public static int touchCount => Engine.touches.Count;
        public static Touch GetTouch(int index) => new Touch { position = Engine.touches[index] };
    }

    // The machine's, unless the setting UNITY_OS names another (such as "Android").
    public static class SystemInfo
    {
        public static string operatingSystem = Environment.GetEnvironmentVariable("UNITY_OS") ?? System.Runtime.InteropServices.RuntimeInformation.OSDescription;
    }

    // Kept in a plain text file, one key=value a line, whose path is the setting UNITY_PLAYERPREFS.
    public static class PlayerPrefs
    {
        public static string path = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "PlayerPrefs.txt";

        static Dictionary<string, string> Read() => File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static int GetInt(string key) => Read().TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0;

        public static void SetInt(string key, int value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value.ToString();
            File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name) => Engine.pendingLevel = name;
        public static void Quit() => Engine.quit = true;
        /// <summary>
        /// Only prints the address, where Unity opens it in the system's browser or handler.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public class GUIStyle { public int fontSize; }

    // What one GUI call drew; angle is the pivot rotation in force.
    public class Drawn
    {
        public string kind, text;
        public Rect rect;
        public float angle;
        public override string ToString() => kind + " \"" + text?.Replace("\n", "\\n") + "\" " + rect + (angle != 0 ? string.Format(" rot {0:0.0}", angle) : "");
    }

    public static class GUI
    {
        static void Draw(string kind, string text, Rect rect) => Engine.drawn.Add(new Drawn { kind = kind, text = text, rect = rect, angle = Engine.guiAngle });
        public static void Label(Rect rect, string text, GUIStyle style) => Draw("label", text, rect);
        public static void Box(Rect rect, string text) => Draw("box", text, rect);
        public static void DrawTexture(Rect rect, Texture image) => Draw("texture", image?.name, rect);

        // True in the OnGUI after a click inside its rect.
        public static bool Button(Rect rect, string text, GUIStyle style)
        {
            Draw("button", text, rect);
            if (Engine.click == null || !rect.Contains(Engine.click.Value)) return false;
            Engine.click = null;
            return true;
        }
    }

    public static class GUIUtility
    {
        /// <summary>
        /// The pivot is ignored and angles only add up, while Unity rotates the GUI matrix about
        /// the given point.
        /// </summary>
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint) => Engine.guiAngle += angle;
    }
}
