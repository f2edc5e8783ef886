/*
 * Each text line becomes one engine action: Split cuts it into words, Do dispatches on the first
 * word, and Find, Target and Member resolve an object, a component class and a field or property
 * by reflection. Text values go through Parse, which hands engine object types to Asset; values
 * read back go through Format, which ignores culture and rounds floats. Scene, time and input live
 * in the static Engine, so building a Runner resets them, and the Runner keeps only the print sink
 * and its cache of made-up assets. A failing command prints one error line, and the next line
 * still runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays the engine's part from typed commands, one a line: makes objects, adds the scripts'
/// components by class name, sets their members, runs frames, and feeds taps, touches, the gyro,
/// orientations and the AR stand-in's status reports. It prints what the engine prints and what
/// get and draw ask for. None of the scripts' own logic is here.
/// </summary>
public class Runner
{
    static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
    readonly Action<string> print;
    /// <summary>
    /// Keyed by type name plus the whole text, so "beep:1" and "beep:2" are two clips even though
    /// both are named beep.
    /// </summary>
    readonly Dictionary<string, UnityEngine.Object> assets = new Dictionary<string, UnityEngine.Object>();

    /// <summary>Starts an empty scene that prints through print.</summary>
    public Runner(Action<string> print)
    {
        this.print = print;
        // Reset runs before Print is switched, so any OnDestroy output from a previous scene goes
        // to the earlier sink.
        Engine.Reset();
        Engine.Print = print;
        // Loads the scripts' assembly, where AddComponent looks for class names.
        typeof(DefaultTrackableEventHandler).Assembly.GetTypes();
    }

    public void RunScript(string script)
    {
        // Only '\n' splits lines here; a trailing '\r' is white space to Split and is dropped.
        foreach (string line in script.Split('\n'))
        {
            Run(line);
        }
    }

    /// <summary>A command that fails, or names a missing object, component or member, prints an error line.</summary>
    public void Run(string line)
    {
        List<string> a = Split(line);
        // A blank line or one holding only a comment yields no words and is skipped.
        if (a.Count == 0) return;
        try
        {
            Do(a);
        }
        catch (Exception e)
        {
            // Reflection wraps a throwing setter in TargetInvocationException, so the inner
            // message is shown instead; a missing argument shows the list's index error.
            print("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
        }
    }

    void Do(List<string> a)
    {
        switch (a[0])
        {
            case "screen": Screen.SetResolution(int.Parse(a[1]), int.Parse(a[2]), true); break;
            case "new":
                // The trailing word "cube" counts only with at least three words: "new cube" makes
                // an empty object named cube, "new box cube" a cube, and "new box room cube" a
                // cube under room.
                bool cube = a.Count > 2 && a[a.Count - 1] == "cube";
                GameObject made = cube ? GameObject.CreatePrimitive(PrimitiveType.Cube) : new GameObject(a[1]);
                made.name = a[1];
                if (a.Count > (cube ? 3 : 2)) made.transform.parent = Find(a[2]).transform;
                break;
            case "add": Find(a[1]).AddComponent(a[2]); break;
            // The value is one word, so vectors are written with commas, as in 0,90,0.
            case "set": Member(Target(a[1], a[2]), a[3], a[4]); break;
            // Prints, for example, "cam Transform position = 0,1.5,0".
            case "get": print(a[1] + " " + a[2] + " " + a[3] + " = " + Format(Member(Target(a[1], a[2]), a[3], null))); break;
            case "active": Find(a[1]).SetActive(bool.Parse(a[2])); break;
            case "frame": Frames(a.Count > 1 ? int.Parse(a[1]) : 1); break;
            // Seconds become frames at 60 a second, rounded up; the 1e-3 keeps float noise from
            // adding a frame: 0.5 gives 30 frames and 0.51 gives 31.
            case "wait": Frames((int)Math.Ceiling(Float(a[1]) * 60 - 1e-3)); break;
            case "click": Engine.Click(Float(a[1]), Float(a[2])); break;
            // Two fingers of four numbers each (x, y, dx, dy) from words 1 and 5, both in phase
            // Moved, so nine words are needed.
            case "touch": Engine.Touch(Finger(a, 1), Finger(a, 5)); break;
            case "track": ((TrackableBehaviour)Target(a[1], "TrackableBehaviour")).ReportStatus((TrackableBehaviour.Status)Parse(typeof(TrackableBehaviour.Status), a[2])); break;
            // Raw components x, y, z, w, unlike set, which takes Euler degrees.
            case "gyro": Engine.Gyro(new Quaternion(Float(a[1]), Float(a[2]), Float(a[3]), Float(a[4]))); break;
            case "device": Engine.Device((DeviceOrientation)Parse(typeof(DeviceOrientation), a[1])); break;
            case "orientation": Screen.orientation = (ScreenOrientation)Parse(typeof(ScreenOrientation), a[1]); break;
            case "draw":
                // Engine.Drawn holds the last OnGUI pass, so at least one frame must run before
                // draw shows anything.
                foreach (var d in Engine.Drawn)
                {
                    print(d.kind + " " + Format(d.rect) + " " + (d.content ?? "null"));
                }
                break;
            default: throw new ArgumentException("unknown command " + a[0]);
        }
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame();
        }
    }

    static Touch Finger(List<string> a, int at)
    {
        return new Touch { position = new Vector2(Float(a[at]), Float(a[at + 1])), deltaPosition = new Vector2(Float(a[at + 2]), Float(a[at + 3])), phase = TouchPhase.Moved };
    }

    static GameObject Find(string name)
    {
        // Destroyed objects are skipped; with duplicate names the earliest made wins.
        GameObject found = Engine.Objects.FirstOrDefault(o => o.name == name);
        if (found == null) throw new ArgumentException("no object " + name);
        return found;
    }

    /// <summary>The object itself, or its first component of that class or of a class derived from it.</summary>
    static object Target(string name, string component)
    {
        GameObject go = Find(name);
        if (component == "GameObject") return go;
        foreach (Component c in go.GetComponents<Component>())
        {
            // Walking the base types lets a base class name such as MonoBehaviour match any
            // script; only the short class name is compared.
            for (Type t = c.GetType(); t != null; t = t.BaseType)
            {
                if (t.Name == component) return c;
            }
        }
        throw new ArgumentException("no component " + component + " on " + name);
    }

    /// <summary>Reads a field or property of any access, or sets it from text when value is given.</summary>
    object Member(object target, string name, string value)
    {
        // DeclaredOnly together with the loop over base types reaches private members of base
        // classes; the most derived class wins, and on one class a field beats a property.
        const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo field = t.GetField(name, all);
            PropertyInfo property = t.GetProperty(name, all);
            if (field == null && property == null) continue;
            Type type = field != null ? field.FieldType : property.PropertyType;
            if (value == null) return field != null ? field.GetValue(target) : property.GetValue(target);
            if (field != null) field.SetValue(target, Parse(type, value));
            else property.SetValue(target, Parse(type, value));
            return null;
        }
        throw new ArgumentException("no member " + name + " on " + target.GetType().Name);
    }

    object Parse(Type type, string s)
    {
        if (type == typeof(string)) return s;
        if (type == typeof(bool)) return bool.Parse(s);
        if (type == typeof(int)) return int.Parse(s, Invariant);
        if (type == typeof(float)) return Float(s);
        if (type.IsEnum) return Enum.Parse(type, s, true);
        if (type == typeof(Vector3) || type == typeof(Quaternion))
        {
            float[] v = s.Split(',').Select(Float).ToArray();
            // A Quaternion is typed as Euler degrees x,y,z; fewer than three numbers fails on the
            // index.
            return type == typeof(Vector3) ? (object)new Vector3(v[0], v[1], v[2]) : Quaternion.Euler(v[0], v[1], v[2]);
        }
        if (type == typeof(GameObject)) return Find(s);
        if (type == typeof(Transform)) return Find(s).transform;
        // Any other type is taken as an engine asset named by the text.
        return Asset(type, s);
    }

    /// <summary>From Resources when found, else a new blank asset of that name, the same one for the same name.</summary>
    UnityEngine.Object Asset(Type type, string s)
    {
        UnityEngine.Object asset = Resources.Load(s);
        // The type check keeps, for example, a loaded texture out of an AudioClip member.
        if (asset != null && type.IsInstanceOfType(asset)) return asset;
        if (assets.TryGetValue(type.Name + " " + s, out asset)) return asset;
        string[] parts = s.Split(':');
        // "beep:0.5" makes a mono clip of 22050 samples at 44100 Hz; with no ':' it lasts one
        // second.
        if (type == typeof(AudioClip)) asset = AudioClip.Create(parts[0], (int)((parts.Length > 1 ? Float(parts[1]) : 1) * 44100), 1, 44100, false, false);
        else if (type == typeof(Material)) asset = new Material(s);
        else if (type.IsAssignableFrom(typeof(Texture2D))) asset = new Texture2D(1, 1);
        else if (type == typeof(Font)) asset = new Font();
        else throw new ArgumentException("cannot set a " + type.Name);
        asset.name = parts[0];
        return assets[type.Name + " " + s] = asset;
    }

    static float Float(string s) { return float.Parse(s, Invariant); }

    static string Format(object v)
    {
        // A destroyed object compares false, so it prints "null" like a missing one.
        if (v is UnityEngine.Object) return (UnityEngine.Object)v ? ((UnityEngine.Object)v).name : "null";
        if (v == null) return "null";
        // Rounds to three places; adding 0f turns -0 into 0, so -0.0004 prints "0", not "-0".
        if (v is float) return ((float)Math.Round((float)v, 3) + 0f).ToString("0.###", Invariant);
        if (v is bool) return (bool)v ? "true" : "false";
        // The numbers are joined by spaces and the spaces become commas, giving for example
        // 1,0.5,0.
        if (v is Vector3) return Format(new[] { ((Vector3)v).x, ((Vector3)v).y, ((Vector3)v).z }).Replace(' ', ',');
        if (v is Vector2) return Format(new[] { ((Vector2)v).x, ((Vector2)v).y }).Replace(' ', ',');
        // A rotation prints as its Euler angles, each in 0..360.
        if (v is Quaternion) return Format(((Quaternion)v).eulerAngles);
        if (v is Rect) return Format(new[] { ((Rect)v).x, ((Rect)v).y, ((Rect)v).width, ((Rect)v).height }).Replace(' ', ',');
        // A string is also IEnumerable, so it is excluded to keep it from printing as characters.
        if (v is IEnumerable && !(v is string)) return string.Join(" ", ((IEnumerable)v).Cast<object>().Select(Format));
        return v.ToString();
    }

    /// <summary>Words split at white space; double quotes hold a name with spaces; # starts a comment.</summary>
    static List<string> Split(string line)
    {
        List<string> words = new List<string>();
        string word = null;
        bool quoted = false;
        foreach (char ch in line)
        {
            if (ch == '"')
            {
                quoted = !quoted;
                // A quote starts a word even when nothing follows, so "" gives an empty word, and
                // ab"c d" gives one word, abc d.
                word = word ?? "";
            }
            else if (ch == '#' && !quoted) break;
            else if (char.IsWhiteSpace(ch) && !quoted)
            {
                if (word != null) words.Add(word);
                word = null;
            }
            else word += ch;
        }
        if (word != null) words.Add(word);
        return words;
    }
}
