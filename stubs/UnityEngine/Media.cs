// Plain stand-in for Unity's engine, so that these scripts run here; it is not Unity.
// Audio, animation and rendering: nothing is heard or drawn, each part keeps its state for the host to show.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
        public AudioClip() { }
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public List<string> played = new List<string>();
        private bool playing;
        private float startedAt;

        // From Play until the clip's length has passed, or for as long as it loops, until Stop or Pause.
        public bool isPlaying
        {
            get { return playing && clip != null && (loop || Time.realtimeSinceStartup - startedAt < clip.length); }
        }
        public void Play()
        {
            playing = true;
            startedAt = Time.realtimeSinceStartup;
            played.Add(clip == null ? "(no clip)" : clip.name);
        }
        public void Stop() { playing = false; }
        public void Pause() { playing = false; }
        public void PlayOneShot(AudioClip shot) { PlayOneShot(shot, 1); }
        public void PlayOneShot(AudioClip shot, float volumeScale) { played.Add(shot == null ? "(no clip)" : shot.name); }
    }

    public class Animator : Behaviour
    {
        private static readonly Dictionary<int, string> names = new Dictionary<int, string>();
        public Dictionary<string, object> parameters = new Dictionary<string, object>();

        // The same id for the same name in every run (FNV-1a).
        public static int StringToHash(string name)
        {
            uint h = 2166136261;
            foreach (char c in name) h = (h ^ c) * 16777619;
            names[(int)h] = name;
            return (int)h;
        }

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetBool(int id, bool value) { parameters[names[id]] = value; }
        public void SetTrigger(string name) { parameters[name] = "trigger"; }
        public void SetTrigger(int id) { parameters[names[id]] = "trigger"; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
    }

    // No animator controller is played here, so no state is ever reached.
    public struct AnimatorStateInfo
    {
        public bool IsName(string name) { return false; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] materials = new Material[0];
        public Material material
        {
            get
            {
                // Unity gives back a copy of the first material, made for this renderer. This stub
                // returns the entry itself, adding one named Default if there is none.
                if (materials.Length == 0) materials = new[] { new Material("Default") };
                return materials[0];
            }
            set
            {
                if (materials.Length == 0) materials = new Material[1];
                materials[0] = value;
            }
        }
    }

    public class MeshRenderer : Renderer { }

    public class Material : Object
    {
        public Color color = Color.white;
        public Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Material(string name) { this.name = name; }
        public Material(Shader shader) { name = shader.name; }
        public void SetColor(string property, Color value) { colors[property] = value; }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Never null here, even for an unknown name; Unity returns null when no shader has that
        /// name.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Light : Behaviour { }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public float emissionRate = 10;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Cloth : Component
    {
        public CapsuleCollider[] capsuleColliders = new CapsuleCollider[0];
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                GameObject cam = GameObject.FindWithTag("MainCamera");
                return cam == null ? null : cam.GetComponent<Camera>();
            }
        }
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public class Canvas : Behaviour { }

    public class Sprite : Object { }

    public class RectTransform : Component
    {
        public Vector2 sizeDelta;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine("Debug.Log: " + message); }
        /// <summary>
        /// Draws nothing; Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}
