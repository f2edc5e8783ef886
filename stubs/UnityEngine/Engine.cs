// Stand-in of the Unity 4 engine's player loop (namespace UnityEngine), not the engine: Engine is
// the stand-in's own face to the host (frames, input, what was drawn); Time, Input, Screen,
// Application, Debug, Resources and coroutines are the engine members that the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        internal static string levelToLoad;
        internal static int frameCount;
        internal static float time;
        internal static Vector2? tap;
        internal static bool tapTaken;
        internal static Touch[] touches = new Touch[0];

        /// <summary>Where Debug.Log, LoadLevel and OpenURL print.</summary>
        public static Action<string> Print = Console.WriteLine;

        /// <summary>The buttons and boxes of the last GUI pass: kind, rect, texture name or text.</summary>
        public static readonly List<(string kind, Rect rect, string content)> Drawn = new List<(string, Rect, string)>();

        /// <summary>Every object of the scene, inactive ones too.</summary>
        public static IEnumerable<GameObject> Objects { get { return objects.Where(o => o); } }

        /// <summary>An empty scene at time 0, with the default screen and no input.</summary>
        public static void Reset()
        {
            foreach (GameObject o in objects.ToArray()) Remove(o);
            coroutines.Clear();
            destroyQueue.Clear();
            Drawn.Clear();
            levelToLoad = null;
            frameCount = 0;
            time = 0;
            tap = null;
            touches = new Touch[0];
            Input.gyro.attitude = Quaternion.identity;
            Input.deviceOrientation = DeviceOrientation.Unknown;
            Screen.SetResolution(2048, 1536, true);
            Screen.orientation = ScreenOrientation.Unknown;
            Application.targetFrameRate = -1;
        }

        /// <summary>A tap at a GUI point (origin top left) in the next frame.</summary>
        public static void Click(float x, float y) { tap = new Vector2(x, y); }

        /// <summary>These touches in the next frame.</summary>
        public static void Touch(params Touch[] fingers) { touches = fingers; }

        public static void Gyro(Quaternion attitude) { Input.gyro.attitude = attitude; }
        public static void Device(DeviceOrientation orientation) { Input.deviceOrientation = orientation; }

        public static void Frame()
        {
            frameCount++;
            time += Time.deltaTime;
            bool started;
            do
            {
                started = false;
                foreach (MonoBehaviour b in behaviours.ToArray())
                {
                    if (!b.started && Receives(b))
                    {
                        b.started = started = true;
                        Send(b, "Start");
                    }
                }
            } while (started);
            // FixedUpdate runs exactly once a frame here, whereas Unity runs it zero or more times
            // a frame on its fixed timestep.
            Each("FixedUpdate");
            RaycastHit hit;
            if (Input.GetMouseButtonDown(0) && Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
            {
                Each("OnMouseDown", hit.collider.gameObject.components.OfType<MonoBehaviour>());
            }
            Each("Update");
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.owner || !c.owner.gameObject.activeInHierarchy) c.done = true;
                else if (!c.done && frameCount > c.frame && (c.waitFor != null ? c.waitFor.done : time >= c.resumeAt - 1e-4f)) Step(c);
            }
            coroutines.RemoveAll(c => c.done);
            Each("LateUpdate");
            foreach (GameObject o in objects.Where(o => o.activeInHierarchy).ToArray())
            {
                foreach (Component c in o.components)
                {
                    if (c is Animation) ((Animation)c).Advance(Time.deltaTime);
                    if (c is AudioSource) ((AudioSource)c).Advance(Time.deltaTime);
                }
            }
            Drawn.Clear();
            tapTaken = false;
            Each("OnGUI");
            tap = null;
            touches = new Touch[0];
            foreach (Object o in destroyQueue.ToArray())
            {
                if (!o) continue;
                if (o is GameObject) Remove((GameObject)o);
                else if (o is Component)
                {
                    ((Component)o).gameObject.components.Remove((Component)o);
                    o.destroyed = true;
                }
            }
            destroyQueue.Clear();
            if (levelToLoad != null)
            {
                levelToLoad = null;
                foreach (GameObject o in objects.ToArray()) Remove(o);
            }
        }

        static void Remove(GameObject o)
        {
            foreach (Transform child in o.transform.children.ToArray()) Remove(child.gameObject);
            if (o.transform.parent != null) o.transform.parent.children.Remove(o.transform);
            foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToArray()) if (b.started) Send(b, "OnDestroy");
            foreach (Component c in o.components) c.destroyed = true;
            o.destroyed = true;
            objects.Remove(o);
            behaviours.RemoveAll(b => b.gameObject == o);
        }

        static bool Receives(MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

        static void Each(string message) { Each(message, behaviours); }

        static void Each(string message, IEnumerable<MonoBehaviour> among)
        {
            foreach (MonoBehaviour b in among.ToArray())
            {
                if (b.started && Receives(b)) Send(b, message);
            }
        }

        /// <summary>Among private and public methods of the class and its bases; the most derived wins.</summary>
        internal static MethodInfo FindMethod(Type type, string name)
        {
            MethodInfo found;
            if (methods.TryGetValue((type, name), out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
            }
            return methods[(type, name)] = found;
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>As the engine does, an exception in a script is printed and the frame goes on.</summary>
        internal static void Send(MonoBehaviour b, string message)
        {
            MethodInfo m = FindMethod(b.GetType(), message);
            if (m == null || m.GetParameters().Length > 0) return;
            try { m.Invoke(b, null); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        static void Report(Exception e) { Print(e.GetType().Name + ": " + e.Message + " (" + e.StackTrace?.Split('\n')[0].Trim() + ")"); }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        /// <summary>Runs the routine up to its next yield: null waits a frame, WaitForSeconds that long, a Coroutine until it ends.</summary>
        static void Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext())
                {
                    c.done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                Report(e);
                c.done = true;
                return;
            }
            object yielded = c.routine.Current;
            c.frame = frameCount;
            c.waitFor = yielded as Coroutine;
            c.resumeAt = yielded is WaitForSeconds ? time + ((WaitForSeconds)yielded).seconds : 0;
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done;
        internal int frame;
        internal float resumeAt;
        internal Coroutine waitFor;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 1/60 s, whereas Unity gives the measured length of the previous frame.
        /// </summary>
        public static float deltaTime { get { return 1f / 60f; } }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public class Gyroscope
    {
        public bool enabled { get; set; }
        public Quaternion attitude { get; internal set; }
    }

    public static class Input
    {
        public static readonly Gyroscope gyro = new Gyroscope();
        public static DeviceOrientation deviceOrientation { get; internal set; }
        public static int touchCount { get { return Engine.touches.Length; } }
        public static Touch[] touches { get { return Engine.touches.ToArray(); } }
        /// <summary>
        /// Only button 0 ever reports a press here; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.tap.HasValue; }

        /// <summary>Screen pixels, origin bottom left.</summary>
        public static Vector3 mousePosition
        {
            // Zero when no tap is pending, whereas Unity keeps reporting the last pointer
            // position.
            get { return Engine.tap.HasValue ? new Vector3(Engine.tap.Value.x, Screen.height - Engine.tap.Value.y, 0) : Vector3.zero; }
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 2048;
        public static int height { get; private set; } = 1536;
        public static ScreenOrientation orientation { get; set; }
        /// <summary>
        /// fullscreen is ignored.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// A folder under the current directory, whereas Unity uses a per-application folder of the
        /// platform.
        /// </summary>
        public static string persistentDataPath { get { return Path.Combine(Directory.GetCurrentDirectory(), "PersistentData"); } }

        /// <summary>No scene files exist: prints the name and unloads the scene at the end of the frame.</summary>
        public static void LoadLevel(string name)
        {
            Engine.Print("LoadLevel " + name);
            Engine.levelToLoad = name;
        }

        /// <summary>
        /// Only prints the address; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Engine.Print("OpenURL " + url); }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
    }

    public static class Resources
    {
        /// <summary>Resources/PATH.* beside the program: .png as a Texture2D, .ttf as a Font; null when absent.</summary>
        public static Object Load(string path)
        {
            Object asset;
            if (Engine.assets.TryGetValue(path, out asset)) return asset;
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null) return null;
            // A blank 1 by 1 texture named after the file; the image's pixels are not read, as
            // Unity would load them.
            if (file.EndsWith(".png")) asset = new Texture2D(1, 1);
            else if (file.EndsWith(".ttf")) asset = new Font();
            else return null;
            asset.name = Path.GetFileNameWithoutExtension(file);
            return Engine.assets[path] = asset;
        }
    }
}
