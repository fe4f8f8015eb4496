// Stand-in for the Unity engine's services: time, input, screen, application and scene loading,
// PlayerPrefs kept in a file, Resources, Debug, and the built-in components the scripts touch
// (Camera, Animation, Renderer, Rigidbody, BoxCollider). Nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
            realtimeSinceStartup += dt;
        }
    }

    public enum KeyCode { None, Escape = 27 }

    /// <summary>The finger on the screen and the phone's back key (Escape); the host sets them between frames.</summary>
    public static class Input
    {
        static bool s_down, s_wasDown;
        static KeyCode s_key;
        public static Vector3 mousePosition;
        public static void SetButton(bool down) { s_down = down; }
        public static void SetKeyDown(KeyCode key) { s_key = key; }
        public static bool GetKeyDown(KeyCode key) { return key == s_key; }
        public static bool GetMouseButton(int button) { return button == 0 && s_down; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_down && !s_wasDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !s_down && s_wasDown; }
        internal static void EndFrame() { s_wasDown = s_down; s_key = KeyCode.None; }
    }

    public static class Screen
    {
        public static int width = 640;
        public static int height = 960;
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static string loadedLevelName = string.Empty;
        /// <summary>Where the saved player lives (PlayerPrefs and the SDK's save file).</summary>
        public static string persistentDataPath = "data";
        public static bool isQuitting { get; private set; }
        public static void LoadLevel(string name) { Engine.QueueLoad(name, false); }
        public static AsyncOperation LoadLevelAdditiveAsync(string name) { return Engine.QueueLoad(name, true); }
        /// <summary>Closing the game: every behaviour hears OnApplicationQuit and PlayerPrefs are written.</summary>
        public static void Quit()
        {
            if (isQuitting) return;
            isQuitting = true;
            Engine.ApplicationQuit();
            PlayerPrefs.Save();
        }
        /// <summary>
        /// This only logs the address, unlike Unity, which opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        /// <summary>
        /// This writes no file, unlike Unity, which saves a PNG of the screen.
        /// </summary>
        public static void CaptureScreenshot(string filename) { }
    }

    /// <summary>Player preferences, kept as JSON in persistentDataPath/playerprefs.json.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> s_values;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }
        static Dictionary<string, string> Values
        {
            get
            {
                if (s_values == null)
                    s_values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
                return s_values;
            }
        }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out string v) ? v : defaultValue; }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out string v) ? int.Parse(v) : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    /// <summary>Resources: a text file under the game's Resources folder, else a blank prefab stand-in.</summary>
    public static class Resources
    {
        /// <summary>Makes the blank prefab for a path (the host's prefab table).</summary>
        public static Func<string, GameObject> PrefabBuilder = Engine.Prefab;
        static readonly Dictionary<string, GameObject> s_prefabs = new Dictionary<string, GameObject>();
        public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path)
        {
            foreach (string ext in new[] { ".txt", ".json", ".xml", ".bytes" })
            {
                string file = Path.Combine(Folder, path + ext);
                if (File.Exists(file)) return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
            }
            // This never gives null, unlike Unity, which gives null for a path that holds no
            // asset. A prefab that was destroyed is built again.
            if (!s_prefabs.TryGetValue(path, out GameObject prefab) || !prefab)
                s_prefabs[path] = prefab = PrefabBuilder(path);
            return prefab;
        }
        /// <summary>Scene objects of the type, inactive ones too.</summary>
        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            return Engine.SceneObjects().SelectMany(g => g.m_components).Where(c => !c.m_destroyed && type.IsInstanceOfType(c)).ToArray<Object>();
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine("error: " + message); }
        public static void LogException(Exception e) { LogError(e); }
    }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2 }

    /// <summary>A camera with a linear viewport-to-world map (no rendering).</summary>
    public class Camera : Behaviour
    {
        public int cullingMask = -1;
        public float farClipPlane = 1000;
        public float orthographicSize = Screen.height / 2f;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public static Camera main
        {
            get
            {
                Camera[] all = Object.FindObjectsOfType(typeof(Camera)).Cast<Camera>().Where(c => c.enabled).ToArray();
                // If no enabled camera is tagged MainCamera, this falls back to any enabled
                // camera. Unity gives null in that case.
                return all.FirstOrDefault(c => c.tag == "MainCamera") ?? all.FirstOrDefault();
            }
        }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            float h = orthographicSize * 2, w = h * Screen.width / Screen.height;
            return transform.position + new Vector3((v.x - 0.5f) * w, (v.y - 0.5f) * h, v.z);
        }
    }

    public class AnimationClip : Object
    {
        public float length = 0.5f;
    }

    /// <summary>Animation whose clips (blank stand-ins) play for their length and then finish.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationClip> m_clips = new Dictionary<string, AnimationClip>();
        float m_until = -1;
        public AnimationClip clip;
        public bool isPlaying { get { return Time.time < m_until; } }
        public AnimationClip GetClip(string name)
        {
            if (!m_clips.TryGetValue(name, out AnimationClip c)) m_clips[name] = c = new AnimationClip { name = name };
            return c;
        }
        public bool Play() { m_until = Time.time + (clip ?? GetClip("default")).length; return true; }
        public bool Play(string name) { clip = GetClip(name); return Play(); }
        public void Blend(string name) { Play(name); }
        public void Stop() { m_until = -1; }
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Material : Object
    {
        public Texture mainTexture;
    }
    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public enum RigidbodyConstraints { FreezeAll = 126 }
    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public RigidbodyConstraints constraints;
    }
    public class Collider : Component
    {
        public bool enabled = true;
    }
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }
}

namespace UnityEngine
{
    public static class LayerMask
    {
        static readonly string[] s_names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        public static int NameToLayer(string name) { return System.Array.IndexOf(s_names, name); }
    }
}
