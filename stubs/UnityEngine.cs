// Stand-in for the Unity engine (no registry serves it): only the members the game's scripts
// call, with Unity's rules for them kept plain, and the host side (Engine) that builds a scene's
// objects, steps a frame and feeds touches. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = Engine.Clone(original);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }

        // Destroy takes effect at the end of the frame.
        public static void Destroy(GameObject obj) => Engine.doomed.Add(obj);

        internal Object Copy() => (Object)MemberwiseClone();
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool inScene = true, destroyed;
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed
            && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Engine.Wake(this);
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// While a scene is being built, Awake is held back until the build ends, unlike Unity,
        /// where AddComponent on an active object runs Awake at once.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour && inScene && activeInHierarchy && !Engine.loading)
                Engine.Awake(behaviour);
            return component;
        }

        // Like Unity, only active objects are found.
        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                received |= Engine.Call(behaviour, methodName);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, started;
        internal List<IEnumerator> routines = new List<IEnumerator>();

        // Runs to the first yield now; each `yield return null` resumes after the next frame's
        // Updates.
        public void StartCoroutine(IEnumerator routine)
        {
            // Whatever the routine yields, it resumes the next frame, so a yielded wait such as
            // WaitForSeconds lasts one frame here, unlike Unity. Nothing is returned to stop it
            // with.
            if (routine.MoveNext()) routines.Add(routine);
        }

        public static void print(object message) => Debug.Log(message);
    }

    // Positions only: a parent's rotation and scale are not applied to its children.
    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        /// <summary>
        /// eulerAngles and rotation are separate fields here, so setting one leaves the other
        /// unchanged, unlike Unity, where they describe the same rotation.
        /// </summary>
        public Vector3 localPosition, eulerAngles, localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        // Like Unity, the world position stays when the parent changes.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return a + (b - a) * t;
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1, 1);
        public static Color green => new Color(0, 1, 0, 1);
        public static Color red => new Color(1, 0, 0, 1);

        public static Color Lerp(Color from, Color to, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t,
                from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
        }
    }

    public static class ColorUtility
    {
        // #RRGGBB or #RRGGBBAA.
        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            // An empty string throws here, where Unity returns false. Colour names and short #RGB
            // forms, which Unity accepts, give false.
            color = new Color();
            if (htmlString == null || htmlString[0] != '#' || (htmlString.Length != 7 && htmlString.Length != 9)
                || !uint.TryParse(htmlString.Substring(1), System.Globalization.NumberStyles.HexNumber, null, out uint value))
                return false;
            if (htmlString.Length == 7) value = (value << 8) | 0xFF;
            color = new Color((value >> 24) / 255f, ((value >> 16) & 0xFF) / 255f, ((value >> 8) & 0xFF) / 255f, (value & 0xFF) / 255f);
            return true;
        }
    }

    public class Texture : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Material() { }
        public Material(Material source) { color = source.color; mainTexture = source.mainTexture; }
        /// <summary>
        /// The property name is ignored and any texture replaces mainTexture, whereas Unity sets
        /// only the named property.
        /// </summary>
        public void SetTexture(string propertyName, Texture texture) => mainTexture = texture;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Camera : Component
    {
        /// <summary>
        /// Returns the world position unchanged; Unity projects it through the camera into pixels.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position) => position;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        /// <summary>
        /// Only logs the clip's name; no sound is played.
        /// </summary>
        public void Play() => Debug.Log("AudioSource.Play " + clip?.name + " on " + gameObject.name);
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; Debug.Log("ParticleSystem.Play " + gameObject.name); }
        public void Stop() => isPlaying = false;
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) => name == state;
    }

    // Plays the states the scene gives it; when a played state reaches its length, the state's
    // event is sent to the object. An empty name plays the current state again from the start.
    public class Animator : MonoBehaviour
    {
        readonly Dictionary<string, (float length, string endEvent)> states = new Dictionary<string, (float, string)>();
        string current;
        float time;
        bool playing;

        public void AddState(string stateName, float length, string endEvent) => states[stateName] = (length, endEvent);

        /// <summary>
        /// layer is ignored here.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
            if (stateName != "") current = states.ContainsKey(stateName) ? stateName : null;
            if (current == null) { Debug.LogWarning("Animator has no state " + stateName); return; }
            time = normalizedTime * states[current].length;
            playing = true;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = current };

        void Update()
        {
            if (!playing) return;
            time += Time.deltaTime;
            if (time < states[current].length) return;
            playing = false;
            gameObject.SendMessage(states[current].endEvent);
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>
        /// Every frame lasts exactly one engine step scaled by timeScale, whereas Unity measures
        /// the real time the frame took.
        /// </summary>
        public static float deltaTime => Engine.step * timeScale;
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        public static int Range(int minInclusive, int maxExclusive) =>
            maxExclusive <= minInclusive ? minInclusive : random.Next(minInclusive, maxExclusive);
        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    // Saved as key=value lines in a plain file (PLAYERPREFS_FILE, or playerprefs.txt here).
    public static class PlayerPrefs
    {
        /// <summary>
        /// Only ints are stored, and each SetInt rewrites the whole file at once, whereas Unity
        /// keeps changes in memory until Save or quit.
        /// </summary>
        public static string filePath = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
        static Dictionary<string, int> values;
        static string loadedFrom;

        static Dictionary<string, int> Values()
        {
            if (loadedFrom != filePath)
            {
                loadedFrom = filePath;
                values = File.Exists(filePath)
                    ? File.ReadAllLines(filePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                    : new Dictionary<string, int>();
            }
            return values;
        }

        public static int GetInt(string key) => Values().TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            Values()[key] = value;
            File.WriteAllLines(filePath, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public enum ScreenOrientation { Portrait }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed unless the host changes these fields, whereas Unity reports the
        /// real device's size.
        /// </summary>
        public static int width = 1080, height = 1920;
        public static ScreenOrientation orientation;
    }

    public enum TouchPhase { Began, Ended }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    public static class Handheld
    {
        public static void Vibrate() => Debug.Log("Handheld.Vibrate");
    }

    public enum RuntimePlatform { Android, IPhonePlayer }

    public static class Application
    {
        // The game is a phone game; the host may set another platform.
        public static RuntimePlatform platform = RuntimePlatform.Android;
    }

    public class AsyncOperation
    {
        public float progress;
        public bool isDone, allowSceneActivation = true;
    }

    // The host side: scenes by name, frames, touches, and Unity's lifecycle rules.
    public static class Engine
    {
        public static float step = 1f / 60f;
        public static string sceneName;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> doomed = new List<GameObject>();
        internal static bool loading;
        internal static string pendingScene;
        internal static (string scene, AsyncOperation operation) pendingAsync;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void AddScene(string name, Action build) => scenes[name] = build;

        public static IEnumerable<GameObject> ActiveObjects() => objects.Where(o => o.activeInHierarchy).ToList();

        // A prefab is kept out of the scene: it gets no lifecycle and Find does not see it.
        public static GameObject Prefab(GameObject root)
        {
            root.inScene = false;
            objects.Remove(root);
            foreach (Transform child in root.transform.children) Prefab(child.gameObject);
            return root;
        }

        // Destroys the old scene's objects, builds the new one, then wakes its active objects.
        public static bool Load(string name)
        {
            if (!scenes.TryGetValue(name, out Action build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded: no scene has that name");
                pendingScene = null;
                return false;
            }
            foreach (GameObject o in objects) o.destroyed = true;
            objects.Clear();
            pendingScene = null;
            pendingAsync = default;
            loading = true;
            try { build(); }
            finally { loading = false; }
            sceneName = name;
            foreach (GameObject o in objects.ToList()) WakeOne(o);
            return true;
        }

        // One frame: Start for new scripts, the host's events, Update, coroutines, then
        // end-of-frame destroys and scene loads.
        public static void Step(Touch[] touches = null, Action events = null)
        {
            Input.touches = touches ?? new Touch[0];
            List<MonoBehaviour> live = ActiveObjects().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            var routines = live.SelectMany(b => b.routines.Select(routine => (b, routine))).ToList();
            foreach (MonoBehaviour b in live)
                if (!b.started && b.gameObject.activeInHierarchy) { b.started = true; Call(b, "Start"); }
            events?.Invoke();
            foreach (MonoBehaviour b in live)
                if (b.gameObject.activeInHierarchy) Call(b, "Update");
            foreach ((MonoBehaviour b, IEnumerator routine) in routines)
                if (b.gameObject.activeInHierarchy && !Run(routine.MoveNext)) b.routines.Remove(routine);
            Input.touches = new Touch[0];
            foreach (GameObject o in doomed.ToList()) DestroyNow(o);
            doomed.Clear();
            if (pendingScene != null) Load(pendingScene);
            else if (pendingAsync.operation is AsyncOperation operation)
            {
                if (operation.progress < 0.9f) operation.progress = 0.9f;
                else if (operation.allowSceneActivation) { operation.progress = 1f; operation.isDone = true; Load(pendingAsync.scene); }
            }
        }

        static void DestroyNow(GameObject o)
        {
            if (o.destroyed) return;
            o.destroyed = true;
            objects.Remove(o);
            o.transform.parent?.children.Remove(o.transform);
            foreach (Transform child in o.transform.children.ToList()) DestroyNow(child.gameObject);
        }

        internal static void Wake(GameObject o)
        {
            if (loading || !o.inScene || !o.activeInHierarchy) return;
            WakeOne(o);
            foreach (Transform child in o.transform.children.ToList()) Wake(child.gameObject);
        }

        static void WakeOne(GameObject o)
        {
            if (!o.activeInHierarchy) return;
            foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
                if (!b.awake) Awake(b);
        }

        internal static void Awake(MonoBehaviour b)
        {
            b.awake = true;
            Call(b, "Awake");
        }

        // Calls a method by name, private ones too; like Unity, an exception is logged and the
        // frame goes on.
        internal static bool Call(MonoBehaviour b, string methodName)
        {
            if (!methods.TryGetValue((b.GetType(), methodName), out MethodInfo method))
                methods[(b.GetType(), methodName)] = method = b.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method == null) return false;
            Run(() => { method.Invoke(b, null); return true; });
            return true;
        }

        static bool Run(Func<bool> action)
        {
            try { return action(); }
            catch (Exception e)
            {
                Debug.LogError(e is TargetInvocationException ? e.InnerException : e);
                return false;
            }
        }

        // Copies the whole hierarchy with its components' fields; references to objects inside
        // the hierarchy point at their copies, and each renderer gets its own material.
        internal static GameObject Clone(GameObject original)
        {
            var copies = new Dictionary<object, object>();
            GameObject clone = CopyTree(original, copies);
            clone.name = original.name + "(Clone)";
            foreach (Component component in copies.Values.OfType<Component>())
                for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(component) is object value && !(value is ValueType) && copies.TryGetValue(value, out object copy))
                            field.SetValue(component, copy);
            Wake(clone);
            return clone;
        }

        static GameObject CopyTree(GameObject original, Dictionary<object, object> copies)
        {
            var copy = new GameObject(original.name) { activeSelf = original.activeSelf };
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.eulerAngles = original.transform.eulerAngles;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components.Skip(1))
            {
                var duplicate = (Component)component.Copy();
                duplicate.gameObject = copy;
                if (duplicate is Renderer renderer) renderer.material = new Material(renderer.material);
                if (duplicate is MonoBehaviour behaviour)
                {
                    behaviour.awake = behaviour.started = false;
                    behaviour.routines = new List<IEnumerator>();
                }
                copy.components.Add(duplicate);
                copies[component] = duplicate;
            }
            foreach (Transform child in original.transform.children)
                CopyTree(child.gameObject, copies).transform.parent = copy.transform;
            return copy;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Loads at the end of the frame.
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;

        // Reports 0.9 at the end of this frame, and opens the scene at the end of the first
        // frame that ends with allowSceneActivation true.
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var operation = new AsyncOperation();
            Engine.pendingAsync = (sceneName, operation);
            return operation;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class RawImage : Component
    {
        public Color color = Color.white;
    }

    // The value is kept within minValue and maxValue.
    public class Slider : Component
    {
        float current, max = 1f;
        public float minValue;

        public float value
        {
            get => current;
            set => current = Math.Clamp(value, minValue, Math.Max(minValue, max));
        }

        public float maxValue
        {
            get => max;
            set { max = value; this.value = current; }
        }
    }
}

namespace UnityEngine.EventSystems
{
    // Stands in for the scene's pointer wiring: what a press on this object calls.
    public class EventTrigger : Component
    {
        public Action pointerEnter, pointerUp;
    }
}
