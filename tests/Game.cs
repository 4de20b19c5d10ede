using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads the scenes that the example builds, with PlayerPrefs in a temporary file.
public abstract class Game : IDisposable
{
    protected Game()
    {
        // Each test gets its own prefs file, and Dispose deletes it, so records and coins never
        // carry over.
        PlayerPrefs.path = Path.GetTempFileName();
        // Touch zones count only on Android, so every test starts off it.
        SystemInfo.operatingSystem = "Linux";
        // A test that pauses leaves timeScale at 0. Engine state is static, which is also why
        // tests run one at a time.
        Time.timeScale = 1;
        Engine.keys.Clear();
        Engine.touches.Clear();
        Engine.quit = false;
        Scenes.Register();
    }

    public void Dispose() => File.Delete(PlayerPrefs.path);

    protected static void Load(string scene)
    {
        Engine.Load(scene);
        // One step, so the scene's first frame has been drawn before the test looks at it.
        Engine.Step();
    }

    protected static void Wait(float seconds) => Engine.Wait(seconds);

    protected static string Run(string command) => Program.Run(command);

    protected static void Prefs(string keys, params int[] values)
    {
        string[] names = keys.Split(' ');
        // values needs at least one entry per key, and any extra values are ignored.
        for (int i = 0; i < names.Length; i++) PlayerPrefs.SetInt("BuggyDrift_" + names[i], values[i]);
    }

    protected static int Pref(string key) => PlayerPrefs.GetInt("BuggyDrift_" + key);

    protected static Drawn Drawn(string start) => Engine.drawn.FirstOrDefault(d => d.text != null && d.text.StartsWith(start));

    protected static bool Shows(string start) => Drawn(start) != null;

    // Clicks the nth button with that text; the click acts in the next OnGUI, and shows in the one after.
    protected static void Click(string text, int nth = 0)
    {
        Rect r = Engine.drawn.Where(d => d.kind == "button" && d.text == text).ElementAt(nth).rect;
        // One unit in from the top-left corner, so the point falls inside the button.
        Engine.click = new Vector2(r.x + 1, r.y + 1);
        Engine.Step();
        Engine.Step();
    }

    protected static GameObject Named(string name) => Engine.sceneObjects.FirstOrDefault(g => g.name == name);

    protected static int Count(string name) => Engine.sceneObjects.Count(g => g.name == name);

    protected static GameObject Car => GameObject.FindWithTag("Player");

    /// <summary>
    /// The x holds metres per second, and 3.6 turns that into km/h: level 0's 35 gives 126.
    /// </summary>
    protected static float Speed => Named("currentspeedP").transform.position.x * 3.6f;

    // "N m\nC coin" at the top of the race screen.
    protected static string Meter => Engine.drawn.First(d => d.text != null && d.text.Contains(" m\n")).text;

    protected static int Distance => int.Parse(Meter.Split(' ')[0]);

    // The gap to the police under the back mirror.
    protected static int Gap => int.Parse(Engine.drawn.First(d => d.kind == "label" && d.rect.y == 80).text.TrimEnd('m'));

    /// <summary>
    /// Maps 0..360 to -180..180, so a left turn reads negative: 350 gives -10.
    /// </summary>
    protected static float Yaw => Car.transform.eulerAngles.y > 180 ? Car.transform.eulerAngles.y - 360 : Car.transform.eulerAngles.y;

    // The road pieces, oldest first.
    protected static GameObject[] Pieces => Engine.sceneObjects.Where(g => g.name.StartsWith("Load") && g.transform.parent == null).OrderBy(g => g.GetInstanceID()).ToArray();

    protected static void Touch(GameObject g)
    {
        Engine.Touch(Car, g);
        Engine.Step();
    }

    protected static void Leave(GameObject g)
    {
        Engine.Leave(Car, g);
        Engine.Step();
    }

    // The car reaches the out zone of the oldest piece: the piece goes, a new one is built,
    // and the car is on the next piece.
    protected static void PassPiece()
    {
        GameObject piece = Pieces[0];
        Touch(piece);
        Touch(piece.transform.FindChild("out").gameObject);
        Engine.Step();
        // Pieces is read again because the oldest piece is gone, so index 0 is now the piece the
        // car moves onto.
        Touch(Pieces[0]);
    }

    // The race after "Get Away", with the car on the first road piece.
    protected static void Race()
    {
        Load("Main");
        Run("touch Load01(Clone)");
        // Three seconds of countdown, plus a margin, before the car can move.
        Wait(3.1f);
    }

    protected static void Drive(float kmh)
    {
        Engine.keys.Add("z");
        Until(() => Speed >= kmh);
        Engine.keys.Remove("z");
    }

    // Runs frames until done, for 100 s at the most.
    protected static void Until(Func<bool> done)
    {
        // 5000 frames stand for 100 s, which means a 0.02 s step.
        for (int i = 0; !done(); i++, Engine.Step()) Assert.True(i < 5000, "it never came");
    }

    // Passes pieces until the road holds what is wanted.
    protected static void PassUntil(Func<bool> done)
    {
        for (int i = 0; !done(); i++, PassPiece()) Assert.True(i < 200, "it never came");
    }
}
