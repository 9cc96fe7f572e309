// Stand-in for the part of Unity's UnityEngine that the game's scripts call. Unity cannot run on
// these machines, so this plain host keeps the loaded scene's GameObjects, runs Awake and Start,
// advances simulated frames by a fixed step and runs coroutines, as Unity documents them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null); }

        /// <summary>The first component of type T on an active object of the loaded scene.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.ActiveObjects())
                foreach (Component c in go.components)
                    if (c is T found) return found;
            return null;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new RectTransform { gameObject = this });
            Engine.roots.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            active = value;
            if (!value) Engine.StopCoroutinesOfInactiveObjects();
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found) return found;
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        /// <summary>The first active object of the loaded scene with this name.</summary>
        public static GameObject Find(string name)
        {
            return Engine.ActiveObjects().FirstOrDefault(go => go.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 eulerAngles;

        public Transform parent { get { return parentTransform; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public void SetParent(Transform newParent)
        {
            if (parentTransform != null) parentTransform.children.Remove(this);
            else Engine.roots.Remove(gameObject);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            else Engine.roots.Add(gameObject);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
        public Rect rect { get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); } }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutine(this, routine); }

        /// <summary>
        /// Unity stops by name only the coroutines that were started by name; no script starts one
        /// that way, so there is never one to stop.
        /// </summary>
        public void StopCoroutine(string methodName) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal bool stopped;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        internal string sceneName;
        public bool allowSceneActivation = true;
    }

    /// <summary>
    /// The host loop: the loaded scene's root objects, the running coroutines and simulated time.
    /// Each Frame advances time by a fixed step, resumes the coroutines whose wait is over, then
    /// loads a scene asked for during the frame.
    /// </summary>
    public static class Engine
    {
        public const float frameTime = 1f / 60f;
        public static double time;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Coroutine> running = new List<Coroutine>();

        /// <summary>Every active object of the loaded scene, in hierarchy order.</summary>
        public static IEnumerable<GameObject> ActiveObjects()
        {
            foreach (GameObject root in roots.ToArray())
                foreach (GameObject go in ActiveUnder(root)) yield return go;
        }

        static IEnumerable<GameObject> ActiveUnder(GameObject go)
        {
            if (!go.activeSelf) yield break;
            yield return go;
            foreach (Transform child in go.transform.children.ToArray())
                foreach (GameObject below in ActiveUnder(child.gameObject)) yield return below;
        }

        public static void Frame()
        {
            time += frameTime;
            foreach (Coroutine c in running.ToArray())
                if (!c.stopped && time >= c.resumeAt - 1e-9) Step(c);
            running.RemoveAll(c => c.stopped);
            SceneManager.LoadPendingScene();
        }

        public static void Frames(float seconds)
        {
            int frames = (int)Math.Round(seconds / frameTime);
            for (int i = 0; i < frames; i++) Frame();
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            running.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine c in running)
                if (c.owner == owner && c.routine == routine) c.stopped = true;
        }

        internal static void StopCoroutinesOfInactiveObjects()
        {
            foreach (Coroutine c in running)
                if (!c.owner.gameObject.activeInHierarchy) c.stopped = true;
        }

        /// <summary>
        /// Runs the coroutine to its next yield: null waits one frame, WaitForSeconds its seconds.
        /// An exception ends the coroutine and is logged, as Unity does.
        /// </summary>
        static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { c.stopped = true; return; }
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            c.resumeAt = time + (wait != null ? wait.seconds : 0);
        }

        /// <summary>
        /// Destroys the loaded scene's objects and coroutines, builds the new scene, then calls
        /// Awake on every component of its active objects and after that every Start.
        /// </summary>
        internal static void Load(Action build)
        {
            foreach (Coroutine c in running) c.stopped = true;
            running.Clear();
            roots.Clear();
            EventSystems.EventSystem.current.SetSelectedGameObject(null);
            build();
            List<Component> loaded = ActiveObjects().SelectMany(go => go.components).ToList();
            foreach (Component c in loaded) Call(c, "Awake");
            foreach (Component c in loaded) Call(c, "Start");
        }

        static void Call(Component c, string message)
        {
            MethodInfo method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method == null) return;
            try { method.Invoke(c, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }
    }

    public static class Time
    {
        public static float deltaTime { get { return Engine.frameTime; } }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return a + (b - a) * t;
        }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();
        /// <summary>An integer from min up to, but not including, max.</summary>
        public static int Range(int min, int max) { return generator.Next(min, max); }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    /// <summary>Log lines are kept for the console player to show.</summary>
    public static class Debug
    {
        public static readonly List<string> messages = new List<string>();
        public static void Log(object message) { messages.Add("log: " + message); }
        public static void LogException(Exception exception) { messages.Add("error: " + exception); }
    }

    public enum RuntimePlatform { WindowsPlayer, LinuxPlayer, WebGLPlayer }

    /// <summary>Nothing can open an address here, so OpenURL keeps it for the screen to show.</summary>
    public static class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static readonly List<string> openedURLs = new List<string>();
        public static bool quitRequested;

        public static void OpenURL(string url) { openedURLs.Add(url); }

        /// <summary>Ends the program; PlayerPrefs are written, as Unity does on quitting.</summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
            quitRequested = true;
        }
    }

    public enum FullScreenMode { FullScreenWindow, Windowed }

    /// <summary>The window: its size and mode, which the screen shows.</summary>
    public static class Screen
    {
        public static int width = 1024, height = 576;
        public static FullScreenMode fullScreenMode = FullScreenMode.Windowed;

        public static bool fullScreen
        {
            get { return fullScreenMode != FullScreenMode.Windowed; }
            set { fullScreenMode = value ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed; }
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }

        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            SetResolution(width, height, fullscreen);
        }
    }

    public class Display
    {
        public static Display main = new Display();
        public int systemWidth = 1920;
        public int systemHeight = 1080;
    }

    /// <summary>
    /// Keys and values kept in a file, so they survive a restart of the program. The file is
    /// written by Save, which Application.Quit calls.
    /// </summary>
    public static class PlayerPrefs
    {
        static string file = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-standin", "PlayerPrefs.txt");
        static Dictionary<string, string> values;

        public static string path
        {
            get { return file; }
            set { file = value; values = null; }
        }

        static Dictionary<string, string> Values()
        {
            if (values != null) return values;
            values = new Dictionary<string, string>();
            if (File.Exists(file))
                foreach (string line in File.ReadAllLines(file))
                {
                    int tab = line.IndexOf('\t');
                    if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
                }
            return values;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string value;
            return Values().TryGetValue(key, out value) && value.StartsWith("i:") ? int.Parse(value.Substring(2)) : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string value;
            return Values().TryGetValue(key, out value) && value.StartsWith("s:") ? value.Substring(2) : defaultValue;
        }

        public static void SetInt(string key, int value) { Values()[key] = "i:" + value; }
        public static void SetString(string key, string value) { Values()[key] = "s:" + value; }

        public static void Save()
        {
            if (values == null) return;
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(file)));
            File.WriteAllLines(file, values.Select(pair => pair.Key + "\t" + pair.Value));
        }
    }

    /// <summary>
    /// A TextAsset is read from the game's Resources folder; any other asset is a blank placeholder
    /// named by its path, since the game's art and sound are not here.
    /// </summary>
    public static class Resources
    {
        public static string folder = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = systemTypeInstance.Name + ":" + path;
            Object asset;
            if (loaded.TryGetValue(key, out asset)) return asset;
            if (systemTypeInstance == typeof(TextAsset))
            {
                string file = System.IO.Path.Combine(folder, path + ".txt");
                if (!File.Exists(file)) return null;
                asset = new TextAsset(File.ReadAllText(file));
            }
            else asset = (Object)Activator.CreateInstance(systemTypeInstance);
            asset.name = path;
            loaded[key] = asset;
            return asset;
        }

        public static void UnloadAsset(Object assetToUnload)
        {
            if (assetToUnload == null) return;
            foreach (string key in loaded.Where(pair => pair.Value == assetToUnload).Select(pair => pair.Key).ToList())
                loaded.Remove(key);
        }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }

        public static T GetBuiltinResource<T>(string path) where T : Object { return Load<T>(path); }
    }

    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string text) { this.text = text; }
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }

    public enum FilterMode { Point, Bilinear }
    public class Texture : Object { public FilterMode filterMode = FilterMode.Bilinear; }
    public class Material : Object { public Texture mainTexture = new Texture(); }
    public class Font : Object { public Material material = new Material(); }

    public class CanvasGroup : Component { public float alpha = 1f; }

    /// <summary>
    /// An enabled source plays its clip, as with Play On Awake; one-shot sounds are kept for the
    /// console player to show as they play.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public static readonly List<string> oneShots = new List<string>();
        public float volume = 1f;
        public bool mute;
        public AudioClip clip;

        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            oneShots.Add(name + " plays " + (clip != null ? clip.name : "nothing") + " at volume " + (volume * volumeScale).ToString("0.00") + (mute ? ", muted" : ""));
        }
    }
}
