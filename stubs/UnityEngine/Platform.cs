// Plain stand-in for Unity's engine, so that these scripts run here; it is not Unity.
// Time, the loaded scene, resources, the platform and device calls (printed), the save, navigation.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        public static float timeScale = 1;
        public static float deltaTime;
        public static float time { get { return (float)now; } }
        public static float realtimeSinceStartup;

        internal static void Advance(float step)
        {
            deltaTime = step * timeScale;
            now += deltaTime;
            // Moves only with the frames the host runs, unlike Unity, where it follows the real
            // clock.
            realtimeSinceStartup += step;
        }
        internal static void Reset()
        {
            now = 0;
            timeScale = 1;
            deltaTime = 0;
            realtimeSinceStartup = 0;
        }
    }

    public static class Resources
    {
        // The art is missing: a blank placeholder named after the path's last part.
        public static T Load<T>(string path) where T : Object, new()
        {
            // Never null, whereas Unity returns null when nothing lies at the path.
            return new T { name = path.Split('/').Last() };
        }
    }

    public static class Application
    {
        public static string loadedLevelName = "";
        public static void Quit() { Console.WriteLine("Application.Quit"); }
        public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL " + url); }
    }

    public static class Handheld
    {
        public static void Vibrate() { Console.WriteLine("Handheld.Vibrate"); }
    }

    public struct Resolution
    {
        public int width, height;
    }

    public static class Screen
    {
        public static Resolution currentResolution = new Resolution { width = 1920, height = 1080 };
        public static int width = 1920, height = 1080;

        public static void SetResolution(int w, int h, bool full)
        {
            width = w;
            height = h;
            Console.WriteLine("Screen.SetResolution " + w + "x" + h + (full ? " fullscreen" : ""));
        }
    }

    // Kept in a file beside the program, so that a later run reads it.
    public static class PlayerPrefs
    {
        private static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        private static Dictionary<string, string> prefs;

        private static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs == null)
                    prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
                return prefs;
            }
        }

        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static void SetString(string key, string value) { Prefs[key] = value; }
        public static string GetString(string key) { return Prefs.TryGetValue(key, out string v) ? v : ""; }
        public static void SetFloat(string key, float value) { Prefs[key] = value.ToString(CultureInfo.InvariantCulture); }
        public static float GetFloat(string key) { return HasKey(key) ? float.Parse(Prefs[key], CultureInfo.InvariantCulture) : 0; }
        public static void SetInt(string key, int value) { Prefs[key] = value.ToString(CultureInfo.InvariantCulture); }
        public static int GetInt(string key) { return HasKey(key) ? int.Parse(Prefs[key], CultureInfo.InvariantCulture) : 0; }
        public static void DeleteAll() { Prefs.Clear(); Save(); }
        public static void Save() { File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value)); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        // Every object that DontDestroyOnLoad does not keep goes; no scene files exist, the host lays out the new one.
        public static void LoadScene(string sceneName)
        {
            // Objects go at once here; Unity finishes the load in the next frame.
            foreach (GameObject g in Engine.objects.ToList())
                if (g.transform.parent == null && !g.kept) Object.Destroy(g);
            Application.loadedLevelName = sceneName;
            if (sceneLoaded != null) sceneLoaded(new Scene { name = sceneName }, LoadSceneMode.Single);
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination;
        public Vector3 nextPosition { get { return transform.position; } }
        /// <summary>
        /// Only stores the target and returns true, and the agent never moves; Unity steers the
        /// agent along the navmesh.
        /// </summary>
        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }
    }
}
