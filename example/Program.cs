// The example host: does the Unity engine's host part for the game's scripts. It loads the scenes
// that Scenes.cs builds, runs the frames, and turns the commands typed on standard input into
// touches and button taps; see README.md for the commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    const float FrameSeconds = 1 / 60f;

    public static void Main()
    {
        Start();
        string line;
        while (!PlayerLoop.quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Run(line);
        }
    }

    /// <summary>Seeds Random, so one input replays the same, and loads build index 0.</summary>
    public static void Start()
    {
        UnityEngine.Random.InitState(7);
        PlayerLoop.quit = false;
        PlayerLoop.buildScenes = Scenes.BuildOrder;
        PlayerLoop.sceneBuilder = Scenes.Build;
        PlayerLoop.LoadScene(Scenes.BuildOrder[0]);
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    public static void Run(string line)
    {
        var words = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "wait":
                for (int i = 0; i < Math.Round(Number(words[1]) * 60) && !PlayerLoop.quit; i++) PlayerLoop.Frame(FrameSeconds);
                break;
            case "drag":
            case "tap":
                PlayerLoop.SetTouches(new Touch
                {
                    phase = words[0] == "tap" ? TouchPhase.Began : TouchPhase.Moved,
                    position = new Vector2(Number(words[1]), Number(words[2])),
                    deltaPosition = words[0] == "tap" ? new Vector2(0, 0) : new Vector2(Number(words[3]), Number(words[4])),
                });
                PlayerLoop.Frame(FrameSeconds);
                break;
            case "press":
                var target = GameObject.Find(words[1]);
                if (target == null) { Console.WriteLine("no active object " + words[1]); break; }
                object argument = null;
                if (words.Length > 3) argument = int.TryParse(words[3], out int n) ? n : (object)words[3];
                target.SendMessage(words[2], argument);
                PlayerLoop.Frame(FrameSeconds);
                break;
            case "show":
                Console.Write(words.Length > 1 ? ShowObject(words[1]) : Show());
                break;
            default:
                Console.WriteLine("unknown command " + words[0]);
                break;
        }
    }

    /// <summary>The scene, its objects, texts, locked buttons, enemies, bullet icons and saved prefs.</summary>
    public static string Show()
    {
        var live = PlayerLoop.Live().ToList();
        var text = new List<string> { "scene " + PlayerLoop.sceneName };
        text.Add("objects: " + string.Join(", ", live.GroupBy(o => o.name).Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key)));
        text.AddRange(live.Where(o => o.GetComponent<Text>() != null).Select(o => "text " + o.name + ": " + o.GetComponent<Text>().text));
        text.AddRange(live.Where(o => o.GetComponent<Button>() is Button b && !b.interactable).Select(o => "locked " + o.name));
        text.AddRange(live.Where(o => o.GetComponent<EnemyHealth>() != null).Select(o =>
            string.Format(CultureInfo.InvariantCulture, "enemy {0} at {1} health {2:F1}", o.name, o.transform.position, o.GetComponent<EnemyHealth>().currentHealth)));
        text.Add("bullet icons: " + PlayerLoop.TexturesDrawn);
        if (File.Exists(PlayerPrefs.Path)) text.AddRange(File.ReadAllLines(PlayerPrefs.Path).Select(l => "pref " + l.Replace('\t', ' ')));
        return string.Join(Environment.NewLine, text) + Environment.NewLine;
    }

    /// <summary>An object's position, active flag and the fields of its scripts.</summary>
    public static string ShowObject(string name)
    {
        var o = GameObject.Find(name);
        if (o == null) return "no active object " + name + Environment.NewLine;
        var text = new List<string> { name + " at " + o.transform.position + " active " + o.activeSelf };
        foreach (var script in o.GetComponents<MonoBehaviour>())
            for (var type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var value = field.GetValue(script);
                    text.Add("  " + script.GetType().Name + "." + field.Name + " = " + (value is Array array ? string.Join(", ", array.Cast<object>()) : value ?? "null"));
                }
        return string.Join(Environment.NewLine, text) + Environment.NewLine;
    }
}
