// Stand-in for the Unity engine: only the UnityEngine API that src/ calls, doing what the scripts rely on.
// It is not the engine; nothing is drawn. The class Host at the end is the host's side (scenes, frames, input).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool dropped;

        public static implicit operator bool(Object o) => !(o is null) && !o.dropped;

        public static T FindObjectOfType<T>() where T : Component =>
            Host.Live(Host.objects).OfType<T>().FirstOrDefault();

        public static void DontDestroyOnLoad(GameObject target) => Host.kept.Add(target);
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Matches whole names only; Unity's Find also accepts slash-separated hierarchy paths.
        /// </summary>
        public static GameObject Find(string name) =>
            Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.fixedTime + time));

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            Host.Resume(coroutine);
            return coroutine;
        }

        public void StopCoroutine(IEnumerator routine) => Host.coroutines.RemoveAll(c => c.routine == routine);

        public static void print(object message) => Debug.Log(message);
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float due;
        internal int frame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 eulerAngles;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Adds the angles straight onto eulerAngles with no wrapping, so turning by -100 degrees
        /// reads back as -100; Unity composes rotations and reports eulerAngles within 0 to 360.
        /// </summary>
        public void Rotate(Vector3 eulers) => eulerAngles += eulers;

        public Vector3 forward
        {
            get
            {
                double x = eulerAngles.x * Math.PI / 180, y = eulerAngles.y * Math.PI / 180;
                return new Vector3((float)(Math.Sin(y) * Math.Cos(x)), (float)-Math.Sin(x), (float)(Math.Cos(y) * Math.Cos(x)));
            }
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 back => new Vector3(0, 0, -1);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public enum ForceMode { Impulse, Acceleration }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 velocity;

        /// <summary>
        /// Changes velocity at once, with no physics step, gravity, drag or position update; Unity
        /// applies the force in its next physics step. Acceleration is scaled by the frame's
        /// deltaTime, so at time scale 0 it adds nothing.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode) =>
            velocity += mode == ForceMode.Impulse ? force * (1 / mass) : force * Time.deltaTime;
    }

    public class Collider : Component { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Plays nothing; isPlaying stays true until Stop, whereas in Unity it turns false when a
        /// clip that does not loop ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float fixedTime { get; internal set; }
    }

    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        /// <summary>
        /// Values live only in memory and Host.Reset clears them; Unity keeps PlayerPrefs on disk
        /// between runs.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // Every message is also kept in Host.log, where the tests look for exact lines.
            Host.log.Add("" + message);
            Console.WriteLine(message);
        }

        public static void LogError(object message) => Log("Error: " + message);
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Host.keys.Contains(key);
    }

    public static class Application
    {
        public static int loadedLevel => Host.sceneIndex;
        public static void LoadLevel(int index) => Host.Request(Host.scenes[index].name, 0);
        public static void LoadLevel(string name) => Host.Request(name, 0);
        /// <summary>
        /// Only logs the address; nothing is opened.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            // Only sets Host.quit, which ends the command loop and Host.Wait; in Unity the player
            // would close.
            Host.quit = true;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Social
    {
        public static ISocialPlatform Active { get; set; }
        public static ILocalUser localUser => Active.localUser;
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);
        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
        public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
        public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
    }

    // The host's side, not Unity's API: the scenes in build order, loading, frames, key presses, trigger contacts
    // and listing. The example and the tests drive the game through it.
    public static class Host
    {
        public const float FrameTime = 1f / 32, LoadTime = 0.75f;
        public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        public static readonly List<string> log = new List<string>();
        public static string scene;
        public static bool quit;
        internal static int sceneIndex, frameCount, loadFrames;
        internal static string pending;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        // Forgets everything of an earlier run: objects, saved prefs, time, the signed-in platform.
        public static void Reset()
        {
            kept.Clear();
            Drop();
            PlayerPrefs.values.Clear();
            log.Clear();
            Time.timeScale = 1;
            Time.fixedTime = 0;
            Social.Active = null;
            quit = false;
            pending = null;
        }

        internal static IEnumerable<Component> Live(IEnumerable<GameObject> from) =>
            from.Where(g => g.activeInHierarchy).SelectMany(g => g.components);

        static void Drop()
        {
            foreach (var g in objects.Where(g => !kept.Contains(g)))
            {
                g.dropped = true;
                g.components.ForEach(c => c.dropped = true);
            }
            objects.RemoveAll(g => g.dropped);
            invokes.RemoveAll(i => i.owner.dropped);
            coroutines.RemoveAll(c => c.owner.dropped);
        }

        public static void Load(string name)
        {
            int index = scenes.FindIndex(s => s.name == name);
            if (index < 0)
            {
                Debug.LogError("Scene '" + name + "' is not in the build");
                return;
            }
            Drop();
            scene = name;
            sceneIndex = index;
            Console.WriteLine("scene: " + name);
            int first = objects.Count;
            scenes[index].build();
            var built = Live(objects.Skip(first)).OfType<MonoBehaviour>().ToList();
            built.ForEach(Awake);
            built.ForEach(Begin);
        }

        static void Awake(MonoBehaviour b)
        {
            if (b.awoken) return;
            b.awoken = true;
            Send(b, "Awake");
        }

        static void Begin(MonoBehaviour b)
        {
            Awake(b);
            if (b.started) return;
            b.started = true;
            Send(b, "Start");
        }

        public static void Send(Component target, string method, params object[] args)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                m?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        internal static void Resume(Coroutine c)
        {
            coroutines.Remove(c);
            if (!c.routine.MoveNext()) return;
            c.due = c.routine.Current is WaitForSeconds w ? Time.fixedTime + w.seconds : Time.fixedTime;
            c.frame = frameCount;
            coroutines.Add(c);
        }

        // A load replaces the scene at the end of a frame; an async one after LoadTime of frames, whatever the time scale.
        internal static void Request(string name, float delay)
        {
            pending = name;
            loadFrames = (int)(delay / FrameTime);
        }

        public static void Frame()
        {
            frameCount++;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.fixedTime += Time.deltaTime;
            var live = Live(objects).OfType<MonoBehaviour>().ToList();
            live.ForEach(Begin);
            live.ForEach(b => Send(b, "Update"));
            foreach (var i in invokes.Where(i => i.due <= Time.fixedTime).ToList())
            {
                invokes.Remove(i);
                if (!i.owner.dropped) Send(i.owner, i.method);
            }
            foreach (var c in coroutines.Where(c => c.due <= Time.fixedTime && c.frame < frameCount).ToList())
                if (!c.owner.dropped) Resume(c);
            keys.Clear();
            if (pending != null && loadFrames-- <= 0)
            {
                var next = pending;
                pending = null;
                Load(next);
            }
        }

        public static void Wait(float seconds)
        {
            for (float t = 0; t < seconds && !quit; t += FrameTime)
                Frame();
        }

        public static void Press(KeyCode key)
        {
            keys.Add(key);
            Frame();
        }

        // Taps a button: calls the public method of the scene's component, then runs one frame.
        public static void Tap(string type, string method, params object[] args)
        {
            var target = Live(objects).FirstOrDefault(c => c.GetType().Name == type);
            if (target?.GetType().GetMethod(method) == null)
                Debug.LogError("No active " + type + " with " + method);
            else
                Send(target, method, args);
            Frame();
        }

        // OTHER's collider enters or leaves OBJ's trigger.
        public static void Contact(string obj, string other, bool enter)
        {
            var collider = GameObject.Find(other).GetComponent<Collider>();
            foreach (var c in GameObject.Find(obj).components.OfType<MonoBehaviour>())
                Send(c, enter ? "OnTriggerEnter" : "OnTriggerExit", collider);
        }

        public static IEnumerable<string> Look()
        {
            yield return "scene: " + scene;
            foreach (var g in objects.Where(g => g.activeInHierarchy))
            {
                var text = g.GetComponent<UI.Text>();
                yield return "  " + g.name + (text ? ": " + text.text : "");
            }
            foreach (var p in PlayerPrefs.values)
                yield return p.Key + "=" + p.Value;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Returns nothing, unlike Unity's AsyncOperation; the scene switches after LoadTime's
        /// worth of frames, 24 at 1/32 s each.
        /// </summary>
        public static void LoadSceneAsync(string sceneName) => Host.Request(sceneName, Host.LoadTime);
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }

    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }
}
