/*
 * Run turns each line into changes to Engine's input state (keys, touches, click, contacts), then
 * runs one or more frames and returns the last frame's drawing. Bad numbers, missing arguments or
 * unknown names come back as an "error:" reply, and the loop goes on. Main and Run share only
 * Engine's static state, so each command sees what earlier ones left there, such as keys still
 * held.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

// The start: loads "Menu", runs the frames and takes one typed command a line.
// After each command it prints what the last frame drew.
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.Load("Menu");
        Engine.Step();
        Console.WriteLine(Drawing());
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Console.WriteLine(Run(line));
    }

    public static string Run(string line)
    {
        // Split with a count of 2 keeps everything after the first space as one argument, so
        // "touch big rock" gives "touch" and "big rock". An empty line gives one empty word and
        // the help text.
        string[] words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        try
        {
            switch (words[0])
            {
                // Engine.Wait steps round(S / 0.02) frames, so "wait 1" runs 50 frames and "wait
                // 0.001" runs none.
                case "wait": Engine.Wait(Number(arg, 0)); break;
                // Keys form a set, so holding a key twice is the same as holding it once.
                case "hold": Engine.keys.Add(arg); Engine.Step(); break;
                case "release": Engine.keys.Remove(arg); Engine.Step(); break;
                // A click is looked at 0.6 s later, after the buttons' 0.5 s delay.
                case "click": Engine.click = new Vector2(Number(arg, 0), Number(arg, 1)); Engine.Wait(0.6f); break;
                case "finger": Engine.touches.Add(new Vector2(Number(arg, 0), Number(arg, 1))); Engine.Step(); break;
                case "lift": Engine.touches.Clear(); Engine.Step(); break;
                // Touch and leave both need a car tagged Player. Without one, Car throws and the
                // reply is "error: no car in this scene".
                case "touch": Engine.Touch(Car(), Find(arg)); Engine.Step(); break;
                case "leave": Engine.Leave(Car(), Find(arg)); Engine.Step(); break;
                // This lists objects and redraws without stepping a frame. An empty name matches
                // every object, since every name contains the empty string.
                case "scene": return Objects(arg) + Drawing();
                case "quit": Engine.quit = true; return "bye";
                default: return "commands: wait S, hold KEY, release KEY, click X Y, finger X Y, lift, touch NAME, leave NAME, scene [NAME], quit";
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            // Only these three kinds of exception become a reply. For example, "click 5" fails in
            // Number with IndexOutOfRangeException.
            return "error: " + e.Message;
        }
        return Drawing();
    }

    /// <summary>
    /// Empty entries are dropped, so extra spaces between numbers do no harm. The invariant culture
    /// makes the dot the decimal separator.
    /// </summary>
    static float Number(string arg, int index) => float.Parse(arg.Split(' ', StringSplitOptions.RemoveEmptyEntries)[index], CultureInfo.InvariantCulture);

    static GameObject Car() => GameObject.FindWithTag("Player") ?? throw new ArgumentException("no car in this scene");

    // By "#id", or the object of that name nearest to the car.
    public static GameObject Find(string name)
    {
        // The car is looked up first, so even a "#id" search fails in a scene without one. Matches
        // sort by squared distance, and OrderBy keeps scene order among equal distances.
        Vector3 car = Car().transform.position;
        GameObject found = Engine.sceneObjects
            .Where(g => name.StartsWith("#") ? "#" + g.GetInstanceID() == name : g.name == name)
            .OrderBy(g => { Vector3 d = g.transform.position - car; return d.x * d.x + d.y * d.y + d.z * d.z; })
            .FirstOrDefault();
        return found ?? throw new ArgumentException("no object " + name);
    }

    public static string Drawing() => string.Join("\n", Engine.drawn) + (Engine.quit ? "\n(the game has quit)" : "");

    static string Objects(string name)
    {
        StringBuilder text = new StringBuilder();
        foreach (GameObject g in Engine.sceneObjects.Where(g => g.name.Contains(name)))
        {
            string path = g.name;
            // Parent names are put in front while walking up, so tireFR under buggy prints as
            // "buggy/tireFR".
            for (Transform t = g.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
            text.Append("#" + g.GetInstanceID() + " " + path + " at " + g.transform.position + " rot " + g.transform.eulerAngles);
            if (g.renderer != null) text.Append(g.renderer.enabled ? " shown" : " hidden");
            if (g.renderer?.material?.mainTexture != null) text.Append(" texture " + g.renderer.material.mainTexture.name);
            if (g.audio != null) text.Append(g.audio.isPlaying ? " playing" : " silent").AppendFormat(CultureInfo.InvariantCulture, " volume {0:0.00}", g.audio.volume);
            if (g.camera != null) text.Append(g.camera.enabled ? " camera on" : " camera off");
            text.Append('\n');
        }
        return text.ToString();
    }
}
