// Stand-in for the Unity engine's player loop, time, input, logging, scenes and the small built-in
// components the game uses. EngineLoop is stand-in-only: the host (example, tests) steps frames,
// feeds keys and focus with it, as the real engine would do by itself. Not the engine itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, MethodInfo method, double time)> invokes = new List<(MonoBehaviour, MethodInfo, double)>();
        internal static readonly List<Action> posted = new List<Action>();
        internal static int suppressAwake;
        static readonly Dictionary<(Type, string, int), MethodInfo> messages = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>The most derived method of that name and parameter count, private ones too.</summary>
        internal static MethodInfo FindMessage(Type type, string name, int parameterCount = 0)
        {
            if (messages.TryGetValue((type, name, parameterCount), out MethodInfo found))
                return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameterCount);
            }
            return messages[(type, name, parameterCount)] = found;
        }

        internal static void Send(Behaviour target, string name, params object[] args)
        {
            MethodInfo method = FindMessage(target.GetType(), name, args.Length);
            if (method != null)
                Call(() => method.Invoke(target, args));
        }

        /// <summary>An exception in the game's code is logged and the frame goes on, as in the engine.</summary>
        static void Call(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e is TargetInvocationException t ? t.InnerException : e);
            }
        }

        internal static void Wake(Behaviour b)
        {
            if (suppressAwake > 0 || b.destroyed || !b.gameObject.activeInHierarchy)
                return;
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && !b.live && !b.destroyed && b.gameObject.activeInHierarchy)
            {
                b.live = true;
                Send(b, "OnEnable");
            }
        }

        internal static void Disable(Behaviour b)
        {
            if (!b.live)
                return;
            b.live = false;
            Send(b, "OnDisable");
        }

        internal static void Activate(GameObject go)
        {
            if (suppressAwake > 0 || !go.activeInHierarchy)
                return;
            foreach (Behaviour b in go.components.OfType<Behaviour>().ToArray())
                Wake(b);
            foreach (Transform child in go.transform)
                Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Behaviour b in go.components.OfType<Behaviour>().ToArray())
                Disable(b);
            foreach (Transform child in go.transform)
                Deactivate(child.gameObject);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed)
                return;
            if (obj is GameObject go)
            {
                go.destroyed = true;
                foreach (Component c in go.components.ToArray())
                    DestroyNow(c);
                foreach (Transform child in go.transform)
                    DestroyNow(child.gameObject);
                go.transform.parent?.children.Remove(go.transform);
                objects.Remove(go);
            }
            else if (obj is Component component)
            {
                if (component is Behaviour b)
                {
                    Disable(b);
                    if (b.awoken)
                        Send(b, "OnDestroy");
                }
                if (component is Transform && !component.gameObject.destroyed)
                {
                    DestroyNow(component.gameObject);
                    return;
                }
            }
            obj.destroyed = true;
        }

        internal static void Advance(Coroutine c)
        {
            bool running = false;
            try
            {
                running = c.routine.MoveNext();
            }
            finally
            {
                if (!running)
                    coroutines.Remove(c);
            }
            if (!running)
            {
                c.done = true;
                return;
            }
            c.yieldFrame = Time.frameCount;
            if (c.routine.Current is WaitForSeconds wait)
                c.resumeTime = Time.now + wait.seconds;
        }

        static bool Ready(Coroutine c)
        {
            switch (c.routine.Current)
            {
                case WaitForSeconds _: return Time.now >= c.resumeTime - 1e-6;
                case Coroutine inner: return inner.done;
                default: return Time.frameCount > c.yieldFrame;
            }
        }

        internal static IEnumerable<Behaviour> LiveBehaviours() =>
            objects.ToArray().SelectMany(go => go.components.ToArray()).OfType<Behaviour>().Where(b => b.live).ToArray();

        internal static void Step(float deltaTime)
        {
            Time.frameCount++;
            Time.deltaTime = deltaTime;
            Time.now += deltaTime;
            Input.BeginFrame();
            foreach (Action action in posted.ToArray())
            {
                posted.Remove(action);
                action();
            }
            Behaviour[] behaviours = LiveBehaviours().ToArray();
            foreach (Behaviour b in behaviours.Where(b => b.live && !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            // Step sends Update as its per-frame message, after Start. It sends no FixedUpdate or
            // LateUpdate as Unity does, so code in those methods does not run in this loop.
            foreach (Behaviour b in behaviours.Where(b => b.live && b.started))
                Send(b, "Update");
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.owner == null || !c.owner.gameObject.activeInHierarchy)
                    coroutines.Remove(c);
                else if (coroutines.Contains(c) && Ready(c))
                    Call(() => Advance(c));
            }
            foreach (var invoke in invokes.Where(i => i.time <= Time.now + 1e-6).ToArray())
            {
                invokes.Remove(invoke);
                if (invoke.owner != null && invoke.method != null)
                    Call(() => invoke.method.Invoke(invoke.owner, null));
            }
            DG.Tweening.DOTween.Update(deltaTime);
            foreach (Object obj in destroyQueue.ToArray())
            {
                destroyQueue.Remove(obj);
                DestroyNow(obj);
            }
            Input.EndFrame();
        }
    }

    /// <summary>Stand-in-only: what the real engine does by itself, done here by the host.</summary>
    public static class EngineLoop
    {
        /// <summary>One frame: Start, Update, coroutines, Invoke, tweens, then destruction.</summary>
        public static void Step(float deltaTime = 1f / 60f) => Engine.Step(deltaTime);

        /// <summary>Steps frames of 1/60 s until the given simulated time has passed.</summary>
        public static void Run(float seconds)
        {
            for (double end = Time.now + seconds; Time.now < end - 1e-6;)
                Step();
        }

        /// <summary>The application gains or loses focus.</summary>
        public static void Focus(bool focus)
        {
            foreach (Behaviour b in Engine.LiveBehaviours())
                Engine.Send(b, "OnApplicationFocus", focus);
        }

        /// <summary>The key goes down in the next frame.</summary>
        public static void PressKey(KeyCode key) => Input.pending.Add(key);

        /// <summary>Runs the action at the start of the next frame.</summary>
        public static void Post(Action action) => Engine.posted.Add(action);

        /// <summary>Destroys every object, drops pending coroutines, invokes and tweens, and sets
        /// the clock back to zero.</summary>
        public static void Reset()
        {
            Time.now = 0;
            foreach (GameObject go in Engine.objects.ToArray())
                Engine.DestroyNow(go);
            Engine.coroutines.Clear();
            Engine.invokes.Clear();
            Engine.posted.Clear();
            Engine.destroyQueue.Clear();
            DG.Tweening.DOTween.KillAll();
        }
    }

    public static class Time
    {
        /// <summary>Simulated seconds, kept in double so that long runs stay exact.</summary>
        internal static double now;
        public static float time => (float)now;
        public static float deltaTime { get; internal set; }
        /// <summary>
        /// This is the same simulated clock as Time.time. In Unity it is real time, which keeps
        /// running between frames and while the game is paused.
        /// </summary>
        public static float realtimeSinceStartup => (float)now;
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pending = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        internal static void BeginFrame()
        {
            down.UnionWith(pending);
            pending.Clear();
        }

        internal static void EndFrame() => down.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogException(Exception exception) => Console.WriteLine("Exception: " + exception);
    }

    public static class Application
    {
        static int mTargetFrameRate = -1;

        public static int targetFrameRate
        {
            get => mTargetFrameRate;
            // The value is only stored and logged, since frames advance only when the host steps
            // them. Unity caps its frame rate by this value.
            set
            {
                mTargetFrameRate = value;
                Debug.Log("[Application] targetFrameRate = " + value);
            }
        }

        /// <summary>Nothing is opened here; the address is logged.</summary>
        public static void OpenURL(string url) => Debug.Log("[Application] OpenURL " + url);
    }

    /// <summary>The setters are stand-in-only: the host describes the device.</summary>
    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
        public static float dpi { get; set; } = 320f;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string path => Environment.GetEnvironmentVariable("PLAYER_PREFS_FILE") ?? "playerprefs.txt";

        static Dictionary<string, string> Values => values ??= File.Exists(path)
            ? File.ReadAllLines(path).Where(l => l.Contains('=')).ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1))
            : new Dictionary<string, string>();

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out string v) ? int.Parse(v) : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value.ToString();
        /// <summary>
        /// Values reach the file only through Save or DeleteAll. Unity also writes them during
        /// OnApplicationQuit, which nothing does here, so values set without Save are lost when the
        /// process ends.
        /// </summary>
        public static void Save() => File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value));

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        /// <summary>
        /// Any Camera that is found qualifies, whatever its tag. Unity's Camera.main is the first
        /// enabled camera tagged MainCamera, and it is null when there is none.
        /// </summary>
        public static Camera main => FindObjectOfType<Camera>();
        public float aspect => Screen.width / (float)Screen.height;

        /// <summary>Orthographic projection: the screen centre maps to the camera position.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            float height = orthographicSize * 2, width = height * aspect;
            Vector3 p = transform.position;
            // Camera rotation is ignored and point.z passes through as world z, while Unity takes
            // z as the distance from the camera. With the default 1080x1920 screen and size 5 the
            // view is 5.625 by 10 units, so point (1080, 960) maps to (p.x + 2.8125, p.y).
            return new Vector3(p.x + (point.x / Screen.width - 0.5f) * width, p.y + (point.y / Screen.height - 0.5f) * height, point.z);
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class SpriteRenderer : Behaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public class BoxCollider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// This only logs the trigger name. There is no state machine, so no transition, animation
        /// event or state callback follows as it would in Unity.
        /// </summary>
        public void SetTrigger(string name) => Debug.Log($"[Animator] {this.name}: {name}");
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Debug.Log($"[AudioSource] {name} plays {clip?.name}");
    }

    public sealed class AndroidJavaObject : IDisposable
    {
        AndroidJavaObject() { }
        public T Call<T>(string methodName, params object[] args) => default;
        public void Dispose() { }
    }

    public sealed class AndroidJavaClass : IDisposable
    {
        public AndroidJavaClass(string className) => throw new Exception("AndroidJavaClass is only available on Android: " + className);
        public T GetStatic<T>(string fieldName) => default;
        public void Dispose() { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public sealed class ExecuteInEditMode : Attribute { }
    public sealed class SpaceAttribute : Attribute { }

    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        /// <summary>Stand-in-only: the host registers how a scene is built, as the editor would
        /// have saved it.</summary>
        public static void Register(string sceneName, Action build) => scenes[sceneName] = build;

        /// <summary>Destroys what is not kept across loads, builds the scene, then wakes it.</summary>
        public static void LoadScene(string sceneName)
        {
            if (!scenes.TryGetValue(sceneName, out Action build))
            {
                Debug.LogError($"Scene '{sceneName}' couldn't be loaded because it has not been registered");
                return;
            }
            // In Unity, LoadScene finishes in the next frame. Here the old root objects are
            // destroyed and the new scene is built and woken before this call returns, so code
            // after the call already sees the new scene.
            foreach (GameObject go in Engine.objects.Where(o => o.transform.parent == null && !o.keepOnLoad).ToArray())
                Engine.DestroyNow(go);
            Engine.suppressAwake++;
            try
            {
                build();
            }
            finally
            {
                Engine.suppressAwake--;
            }
            Debug.Log("[SceneManager] loaded " + sceneName);
            foreach (GameObject go in Engine.objects.Where(o => o.transform.parent == null).ToArray())
                Engine.Activate(go);
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerSnapshot : Object
    {
        /// <summary>
        /// The change is only logged at once. timeToReach is ignored and no mixer value moves,
        /// unlike Unity, which blends to the snapshot over that time.
        /// </summary>
        public void TransitionTo(float timeToReach) => Debug.Log("[AudioMixer] snapshot " + name);
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) =>
            Debug.Log($"[Analytics] CustomEvent {customEventName} {{{string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value))}}}");
    }
}
