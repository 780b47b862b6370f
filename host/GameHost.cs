// The host: Unity's part of the game and no more. It maps scene names to their root prefabs, loads the
// first scene, runs frames of 1/60 s and turns typed commands into input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class GameHost
{
    public const float Frame = 1f / 60f;

    /// <summary>The scene table: each scene of the build and the prefab that is its root.</summary>
    public static readonly Dictionary<string, string> Scenes = new Dictionary<string, string>
    {
        { "Menu", "Scenes/Menu" },
        { "DirectorTest", "Scenes/DirectorTest" },
    };

    /// <summary>Resets the engine on the given data folder and loads the first scene, "Menu".</summary>
    public static void Boot(string dataPath)
    {
        Engine.Reset(dataPath);
        Engine.SceneBuilder = BuildScene;
        SceneManager.BuildOrder = Scenes.Keys.ToArray();
        Engine.LoadSceneNow("Menu");
    }

    static void BuildScene(string name)
    {
        if (!Scenes.TryGetValue(name, out string path)) throw new ArgumentException("No scene named " + name);
        var prefab = Resources.Load<GameObject>(path);
        if (prefab == null) throw new ArgumentException("Scene prefab missing: " + path);
        var root = (GameObject)UnityEngine.Object.Instantiate(prefab);
        root.name = prefab.name;
    }

    public static void Wait(float seconds) { Engine.Run(seconds, Frame); }

    static void Frames(int n) { for (int i = 0; i < n; i++) Engine.Step(Frame); }

    /// <summary>Taps the Button on the active GameObject of that name. False if there is none to tap.</summary>
    public static bool Click(string name)
    {
        bool pressed = UnityEngine.Object.FindObjectsOfType<Button>().Where(b => b.name == name).Any(b => b.Press());
        if (!pressed) Debug.Log("host: no active button " + name);
        Frames(1);
        return pressed;
    }

    /// <summary>A mouse press moved 300 px from the middle of the screen over a few frames, then released.</summary>
    public static void Swipe(string direction)
    {
        Vector3 start = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
        Vector3 d = direction == "up" ? Vector3.up : direction == "down" ? Vector3.down : direction == "left" ? Vector3.left : Vector3.right;
        Input.FeedMousePosition(start);
        Input.FeedKeyDown(KeyCode.Mouse0);
        Frames(2);
        for (int i = 1; i <= 4; i++)
        {
            Input.FeedMousePosition(start + d * (75f * i));
            Frames(1);
        }
        Input.FeedKeyUp(KeyCode.Mouse0);
        Frames(2);
    }

    /// <summary>A mouse press released in place.</summary>
    public static void Tap()
    {
        Input.FeedMousePosition(new Vector3(Screen.width / 2f, Screen.height / 2f, 0f));
        Input.FeedKeyDown(KeyCode.Mouse0);
        Frames(2);
        Input.FeedKeyUp(KeyCode.Mouse0);
        Frames(2);
    }

    /// <summary>The Escape key: Android's back button.</summary>
    public static void Back()
    {
        Input.FeedKeyDown(KeyCode.Escape);
        Frames(1);
        Input.FeedKeyUp(KeyCode.Escape);
        Frames(1);
    }

    public static void Pause(bool paused)
    {
        Engine.Broadcast("OnApplicationPause", paused);
        Frames(1);
    }

    /// <summary>The active Text and TextMesh contents, in hierarchy order: the only render there is.</summary>
    public static List<string> ScreenTexts()
    {
        var lines = new List<string>();
        foreach (GameObject root in Engine.Roots())
        {
            foreach (Component c in root.GetComponentsInChildren<Component>())
            {
                string text = c is Text t && t.enabled ? t.text : c is TextMesh m ? m.text : null;
                if (!string.IsNullOrEmpty(text)) lines.Add(c.name + ": " + text.Replace("\n", " "));
            }
        }
        return lines;
    }

    /// <summary>Runs one command line; false on quit.</summary>
    public static bool Command(string line)
    {
        string[] parts = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0 || parts[0].StartsWith("#")) return true;
        string arg = parts.Length > 1 ? parts[1].Trim() : "";
        switch (parts[0])
        {
            case "click": Click(arg); break;
            case "swipe": Swipe(arg); break;
            case "tap": Tap(); break;
            case "back": Back(); break;
            case "pause": Pause(true); break;
            case "resume": Pause(false); break;
            case "wait": Wait(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture)); break;
            case "screen":
                Console.WriteLine("--- screen (" + Engine.ActiveScene + ") ---");
                foreach (string l in ScreenTexts()) Console.WriteLine(l);
                Console.WriteLine("---");
                break;
            case "quit": return false;
            default: Console.WriteLine("host: unknown command " + parts[0]); break;
        }
        return true;
    }
}
