// Stand-in for the Unity engine (not the engine itself): the host's calls that run the frames, load
// scenes and keep PlayerPrefs, and the engine's input, time and audio as the host sets them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's side of the stand-in: what the real engine does on its own.</summary>
    public static class Engine
    {
        /// <summary>Handed the build index of each scene that a script loads, for the host to build.</summary>
        public static Action<int> onLoadScene;

        /// <summary>A new run: no live objects, PlayerPrefs kept in the file at prefsPath.</summary>
        public static void Boot(string prefsPath)
        {
            foreach (GameObject gameObject in GameObject.live.ToList()) gameObject.destroy();
            PlayerPrefs.path = prefsPath;
        }

        /// <summary>One frame: Start once on each script not yet started, then Update on each live one.</summary>
        public static void RunFrame()
        {
            List<Component> components = GameObject.live.SelectMany(o => o.components).ToList();
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().Where(s => !s.started))
            {
                script.started = true;
                call(script, "Start");
            }
            foreach (Component component in components.Where(c => !c.gameObject.destroyed))
            {
                if (component is AudioSource audio && audio.isPlaying) audio.time += Time.deltaTime;
                call(component, "Update");
            }
        }

        // The scripts' message methods are private, so they are found by name, as the engine does.
        internal static void call(Component component, string method)
        {
            component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(component, null);
        }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static float GetAxis(string axisName)
        {
            return axes.GetValueOrDefault(axisName);
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }
        /// <summary>Seconds played since the last Play.</summary>
        public float time;

        public void Play()
        {
            isPlaying = true;
            time = 0;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    /// <summary>Values in memory, read from a text file (key=value a line) on first use and written there by Save.</summary>
    public static class PlayerPrefs
    {
        private static string file;
        private static Dictionary<string, string> values;

        public static string path
        {
            get => file;
            set { file = value; values = null; }
        }

        private static Dictionary<string, string> all()
        {
            return values ??= File.Exists(file)
                ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
                : new Dictionary<string, string>();
        }

        public static int GetInt(string key, int defaultValue)
        {
            return all().TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;
        }

        public static string GetString(string key, string defaultValue)
        {
            return all().GetValueOrDefault(key, defaultValue);
        }

        public static void SetInt(string key, int value)
        {
            all()[key] = value.ToString();
        }

        public static void SetString(string key, string value)
        {
            all()[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(file, all().Select(p => p.Key + "=" + p.Value));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            LoadScene(sceneBuildIndex, LoadSceneMode.Single);
        }

        // Single mode: every live object not kept by DontDestroyOnLoad goes, then the host builds the scene.
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode)
        {
            foreach (GameObject gameObject in GameObject.live.Where(o => !o.kept).ToList()) gameObject.destroy();
            Engine.onLoadScene?.Invoke(sceneBuildIndex);
        }
    }
}
