// A plain stand-in for the Unity engine's runtime (time, screen, touch input, saved preferences,
// scenes and the player loop), not Unity itself: only the members that the game's scripts, the
// example host and the tests call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The frame's seconds times timeScale, so 0 while paused.</summary>
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position, deltaPosition;
    }

    public static class Input
    {
        /// <summary>The touches of this frame, set by the host.</summary>
        public static Touch[] touches { get; internal set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>Draws in Unity's scene view only, so nothing here.</summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public static class Application
    {
        public static void Quit()
        {
            Console.WriteLine("quit");
            PlayerLoop.quit = true;
        }

        /// <summary>No browser is started.</summary>
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    /// <summary>Kept in PlayerPrefs.txt in the working directory, or the file that the environment
    /// variable PLAYERPREFS names: one "key TAB kind TAB value" line a key.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        public static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt";

        static Dictionary<string, object> Values()
        {
            if (values != null) return values;
            values = new Dictionary<string, object>();
            if (File.Exists(Path))
                foreach (var parts in File.ReadAllLines(Path).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                    values[parts[0]] = parts[1] == "int" ? int.Parse(parts[2], CultureInfo.InvariantCulture) : (object)float.Parse(parts[2], CultureInfo.InvariantCulture);
            return values;
        }

        static void Set(string key, object value)
        {
            Values()[key] = value;
            File.WriteAllLines(Path, values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "float") + "\t" + ((IFormattable)p.Value).ToString("R", CultureInfo.InvariantCulture)));
        }

        public static int GetInt(string key, int defaultValue = 0) => Values().TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Values().TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);

        public static void DeleteAll()
        {
            values = new Dictionary<string, object>();
            File.Delete(Path);
        }
    }

    /// <summary>The host's side of the engine: the loop that Unity itself would run, one frame a
    /// call, with the scenes that the host builds by name.</summary>
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static bool building;
        internal static int texturesDrawn;
        static string sceneToLoad;

        /// <summary>Builds the objects of the named scene.</summary>
        public static Action<string> sceneBuilder;
        /// <summary>Scene names by build index.</summary>
        public static string[] buildScenes = new string[0];
        public static string sceneName { get; private set; }
        public static bool quit;
        /// <summary>GUI.DrawTexture calls of the last frame.</summary>
        public static int TexturesDrawn { get; private set; }

        /// <summary>The objects of the scene that are active, prefabs left out.</summary>
        public static IEnumerable<GameObject> Live() => scene.Where(o => !o.destroyed && o.activeInHierarchy).ToList();

        internal static List<T> Live<T>() => Live().SelectMany(o => o.components.OfType<T>()).ToList();

        /// <summary>Keeps an object out of the scene: only copies of it wake up and run.</summary>
        public static T MarkPrefab<T>(T prefab) where T : Object
        {
            var root = prefab as GameObject ?? (prefab as Component).gameObject;
            root.isPrefab = true;
            scene.Remove(root);
            foreach (var child in root.transform.children) MarkPrefab(child.gameObject);
            return prefab;
        }

        public static void SetTouches(params Touch[] touches) => Input.touches = touches;

        internal static void RequestLoad(string name) => sceneToLoad = name;

        /// <summary>Destroys every object of the scene and builds the named one: all its Awakes
        /// run once it is built.</summary>
        public static void LoadScene(string name)
        {
            foreach (var o in scene) o.destroyed = true;
            scene.Clear();
            Console.WriteLine("scene " + name);
            sceneName = name;
            building = true;
            sceneBuilder(name);
            building = false;
            foreach (var o in scene.ToList()) Awaken(o);
        }

        internal static void Awaken(GameObject o)
        {
            if (!o.activeInHierarchy || o.isPrefab) return;
            foreach (var c in o.components.ToList().Where(c => !c.awoken))
            {
                c.awoken = true;
                c.OnAwake();
            }
            foreach (var child in o.transform.children.ToList()) Awaken(child.gameObject);
        }

        static IEnumerable<MonoBehaviour> Scripts() =>
            Live<MonoBehaviour>().Where(s => s.enabled).ToList();

        /// <summary>One frame: Starts, physics, agents, Updates, OnGUI, then the destroys and a
        /// scene load that were asked for. The touches set for it are gone after it.</summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            Physics.Step(Time.deltaTime);
            foreach (var agent in Live<AI.NavMeshAgent>().Where(a => a.enabled))
                agent.Move(Time.deltaTime);
            foreach (var script in Scripts().Where(s => s.started && !s.destroyed)) script.Call("Update");
            foreach (var source in Live<AudioSource>()) source.Advance(seconds);
            texturesDrawn = 0;
            foreach (var script in Scripts().Where(s => s.started)) script.Call("OnGUI");
            TexturesDrawn = texturesDrawn;
            EndOfFrame();
            Input.touches = new Touch[0];
        }

        static void EndOfFrame()
        {
            foreach (var obj in destroyQueue.ToList())
            {
                if (obj is GameObject o) DestroyTree(o);
                else if (obj is Component c)
                {
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
            }
            destroyQueue.Clear();
            if (sceneToLoad == null) return;
            string name = sceneToLoad;
            sceneToLoad = null;
            LoadScene(name);
        }

        static void DestroyTree(GameObject o)
        {
            o.destroyed = true;
            scene.Remove(o);
            foreach (var c in o.components) c.destroyed = true;
            foreach (var child in o.transform.children.ToList()) DestroyTree(child.gameObject);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => PlayerLoop.RequestLoad(sceneName);
        public static void LoadScene(int sceneBuildIndex) => PlayerLoop.RequestLoad(PlayerLoop.buildScenes[sceneBuildIndex]);
    }
}
