// Stand-in for Unity written for this project: renderers, Animator, audio, Camera, Input, Screen and Application as plain stores.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class Material : Object
    {
        [NonSerialized] readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string property, float value) => floats[property] = value;
        public float GetFloat(string property) => floats.TryGetValue(property, out float v) ? v : 0;
    }

    public class Renderer : Component
    {
        [NonSerialized] Material materialField;
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public Material material => materialField ??= new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class Animator : Behaviour
    {
        [NonSerialized] readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        [NonSerialized] readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public float speed { get; set; } = 1;
        /// <summary>Play 记录的状态名</summary>
        public string playedState { get; private set; }
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0;
        /// <summary>
        /// Only records the name; unlike Unity, no state is entered or animated, and layer and
        /// normalizedTime are ignored.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime) => playedState = stateName;
    }

    public class AudioClip : Object
    {
        public float length { get; }
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AudioSource : Behaviour
    {
        [NonSerialized] float startedAt = -1, playedBefore;
        [NonSerialized] bool paused;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public bool loop { get; set; }
        /// <summary>
        /// Unlike Unity, where a playOnAwake source starts its clip when enabled, nothing plays
        /// here until Play is called.
        /// </summary>
        public bool playOnAwake { get; set; } = true;
        static float Now => EngineLoop.FrameCount * 0.02f;

        public bool isPlaying =>
            startedAt >= 0 && !paused && clip != null && (loop || playedBefore + Now - startedAt < clip.length);
        public void Play() { startedAt = Now; playedBefore = 0; paused = false; }
        public void Stop() { startedAt = -1; paused = false; }
        public void Pause()
        {
            if (startedAt < 0 || paused) return;
            playedBefore += Now - startedAt; paused = true;
        }
        public void UnPause()
        {
            if (!paused) return;
            startedAt = Now; paused = false;
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5;
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);

        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go != null ? go.GetComponent<Camera>() : null;
            }
        }

        float HalfWidth => orthographicSize * Screen.width / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            // Ignores rect and uses orthographic math only, whereas Unity maps through the
            // camera's viewport rect.
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * HalfWidth, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(((p.x - c.x) / HalfWidth + 1) / 2 * Screen.width, ((p.y - c.y) / orthographicSize + 1) / 2 * Screen.height, p.z - c.z);
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition => EngineLoop.mouse;
        public static bool GetMouseButton(int button) => EngineLoop.buttons[button];
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
    }

    public enum RuntimePlatform { WindowsEditor = 7, WindowsPlayer = 2, LinuxPlayer = 13 }

    public static class Application
    {
        /// <summary>
        /// Always LinuxPlayer in this stub, unlike Unity, which reports the platform actually
        /// running.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
    }
}
