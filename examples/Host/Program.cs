// The host: what Unity does for the game's scripts, and no more. It lays out the objects that a job needs from
// typed commands, drives frames, clicks and triggers through the stand-in engine, and prints what the scripts did.
// Commands, one a line, from the files named on the command line, else from standard input (# starts a comment):
//   scene NAME | object NAME [tag=TAG] [parent=NAME] [off] | add NAME TYPE | set NAME TYPE.MEMBER VALUE
//   call NAME TYPE.METHOD [ARG] | enter|stay|exit NAME OTHER | stay NAME OTHER SECONDS | collide NAME OTHER
//   wait SECONDS [STEP] | show NAME | show TYPE.MEMBER
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    /// <summary>
    /// Every lookup asks one type at a time for its own members and walks the base types through
    /// Hierarchy. That way, private fields and methods declared in a base class are found too; a
    /// single query on the derived type would not return them.
    /// </summary>
    const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
    /// <summary>
    /// The game's types come before the engine's, so when both have the same short name, TypeOf
    /// settles on the game's.
    /// </summary>
    static readonly Type[] types = typeof(Menu).Assembly.GetTypes().Concat(typeof(GameObject).Assembly.GetTypes()).ToArray();

    static void Main(string[] args)
    {
        SceneManager.sceneLoaded += (scene, mode) => Console.WriteLine("scene loaded: " + scene.name);
        // Files are read lazily, in the order given, as one stream of lines. With no arguments,
        // the commands come from standard input until it ends.
        IEnumerable<string> lines = args.Length > 0 ? args.SelectMany(File.ReadLines) : ReadInput();
        foreach (string raw in lines)
        {
            // Everything after the first '#' is dropped, so no value can contain '#'.
            string line = raw.Split('#')[0].Trim();
            if (line.Length == 0) continue;
            Console.WriteLine("> " + line);
            // A line gives at most four words, and the fourth keeps the rest of the line with its
            // spaces. So "object Door tag=DoorIcon parent=Room off" gives "parent=Room off" as one
            // word, and a set value may hold spaces. An error in one command is printed, and the
            // next line still runs.
            try { Run(line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries)); }
            catch (Exception e) { Console.WriteLine(e.Message); }
        }
    }

    static IEnumerable<string> ReadInput()
    {
        string line;
        while ((line = Console.ReadLine()) != null) yield return line;
    }

    /// <summary>
    /// Marks the host's own complaints; they reach the catch in Main like any other exception.
    /// </summary>
    class HostError : Exception { public HostError(string m) : base(m) { } }

    static void Run(string[] w)
    {
        // Missing words, as in "add Door" alone, end in an index error, which is printed like the
        // rest.
        switch (w[0])
        {
            case "scene": SceneManager.LoadScene(w[1]); break;
            case "object":
                GameObject g = new GameObject(w[1]);
                // The options are split again here because the fourth word may hold several of
                // them.
                foreach (string opt in w.Skip(2).SelectMany(o => o.Split(' ')))
                {
                    // The parent is looked up by name, so it must have been made by an earlier
                    // line.
                    if (opt.StartsWith("tag=")) g.tag = opt.Substring(4);
                    else if (opt.StartsWith("parent=")) g.transform.parent = Obj(opt.Substring(7)).transform;
                    else if (opt == "off") g.SetActive(false);
                    else Console.WriteLine("unknown option " + opt);
                }
                break;
            case "add": Obj(w[1]).AddComponent(TypeOf(w[2])); break;
            case "set":
                {
                    // The split is at every dot, so TYPE must be a short name here (BarraVida, not
                    // JohnCowans.BarraVida); show splits at the last dot instead.
                    string[] tm = w[2].Split('.');
                    MemberInfo m = MemberOf(TypeOf(tm[0]), tm[1]);
                    // A static member needs no object; NAME must still be given but is not looked
                    // at.
                    object target = IsStatic(m) ? null : Target(w[1], TypeOf(tm[0]));
                    Type type = m is FieldInfo f ? f.FieldType : ((PropertyInfo)m).PropertyType;
                    object value = Value(w.Length > 3 ? w[3] : "", type);
                    if (m is FieldInfo fi) fi.SetValue(target, value); else ((PropertyInfo)m).SetValue(target, value);
                    break;
                }
            case "call":
                {
                    string[] tm = w[2].Split('.');
                    Type t = TypeOf(tm[0]);
                    // Searches from the named type up through its bases and takes the first method
                    // of that name with one parameter when ARG is given, else none. Among
                    // overloads with the same count, the first found wins.
                    MethodInfo m = Hierarchy(t).SelectMany(h => h.GetMethods(All)).Where(x => x.Name == tm[1] && x.GetParameters().Length == (w.Length > 3 ? 1 : 0)).FirstOrDefault()
                        ?? throw new HostError("no method " + w[2]);
                    object target = m.IsStatic ? null : Target(w[1], t);
                    // Null arguments invoke a method that takes no parameters.
                    object[] args = w.Length > 3 ? new[] { Value(w[3], m.GetParameters()[0].ParameterType) } : null;
                    Engine.Guard(() => m.Invoke(target, args), w[2]);
                    break;
                }
            case "enter": case "stay": case "exit":
                // "enter" becomes OnTriggerEnter, and so on. OTHER must carry a collider, which
                // the message gets as its argument.
                Obj(w[1]).SendMessage("OnTrigger" + char.ToUpper(w[0][0]) + w[0].Substring(1), Collider(w[2]));
                // A held trigger: OnTriggerStay on every physics step, the frames running between.
                int held = w[0] == "stay" && w.Length > 3 ? Frames(w[3], 0.02f) : 0;
                // Example: "stay Door John 0.1" gives held = 5. OnTriggerStay is sent once above
                // and five more times, each after a frame of 0.02 seconds.
                for (int i = 0; i < held; i++)
                {
                    Engine.Frame(0.02f);
                    Obj(w[1]).SendMessage("OnTriggerStay", Collider(w[2]));
                }
                break;
            case "collide": Obj(w[1]).SendMessage("OnCollisionEnter", new Collision(Collider(w[2]))); break;
            case "wait":
                // STEP defaults to 0.02 seconds, the same step a held trigger uses.
                float step = w.Length > 2 ? float.Parse(w[2], CultureInfo.InvariantCulture) : 0.02f;
                // "wait 1 0.1" runs 10 frames of 0.1 seconds; "wait 0" still runs one.
                for (int i = Frames(w[1], step); i > 0; i--) Engine.Frame(step);
                break;
            case "show":
                // A dot means a static member, so an object whose name holds a dot cannot be
                // shown.
                if (w[1].Contains('.'))
                {
                    // Splitting at the last dot lets a namespaced type through:
                    // JohnCowans.BarraVida.Health gives type JohnCowans.BarraVida, found by its
                    // full name, and member Health.
                    int dot = w[1].LastIndexOf('.');
                    MemberInfo m = MemberOf(TypeOf(w[1].Substring(0, dot)), w[1].Substring(dot + 1));
                    if (!IsStatic(m)) throw new HostError(w[1] + " is not static");
                    Console.WriteLine(w[1] + "=" + Format(m is FieldInfo f ? f.GetValue(null) : ((PropertyInfo)m).GetValue(null)));
                }
                else Show(Obj(w[1]));
                break;
            default: throw new HostError("unknown command " + w[0]);
        }
    }

    static int Frames(string seconds, float step)
    {
        // Rounds SECONDS/step to whole frames, never fewer than one. At a step of 0.02, 1 second
        // gives 50 frames, and 0.001 gives 0, raised to 1.
        return Math.Max(1, (int)Math.Round(float.Parse(seconds, CultureInfo.InvariantCulture) / step));
    }

    static GameObject Obj(string name)
    {
        GameObject[] all = Engine.Objects;
        // An active object wins over an inactive one of the same name. Among equals, the first in
        // Engine.Objects order is taken.
        return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy) ?? all.FirstOrDefault(g => g.name == name) ?? throw new HostError("no object " + name);
    }

    static Type TypeOf(string name)
    {
        // A full name is tried first, then the short name.
        return types.FirstOrDefault(t => t.FullName == name) ?? types.FirstOrDefault(t => t.Name == name) ?? throw new HostError("no type " + name);
    }

    static object Target(string name, Type type)
    {
        if (type == typeof(GameObject)) return Obj(name);
        // For GameObject, the object itself is the target; any other type needs that component on
        // the object.
        return Obj(name).GetComponent(type) ?? throw new HostError("no " + type.Name + " on " + name);
    }

    static Collider Collider(string name)
    {
        return Obj(name).GetComponent<Collider>() ?? throw new HostError(name + " has no collider");
    }

    static IEnumerable<Type> Hierarchy(Type t)
    {
        // Yields the type itself first, then each base type, stopping before object.
        for (; t != null && t != typeof(object); t = t.BaseType) yield return t;
    }

    static MemberInfo MemberOf(Type t, string name)
    {
        // Fields and properties alike are found, and the most derived declaration comes first.
        return Hierarchy(t).SelectMany(h => h.GetMember(name, MemberTypes.Field | MemberTypes.Property, All)).FirstOrDefault()
            ?? throw new HostError("no member " + t.Name + "." + name);
    }

    static bool IsStatic(MemberInfo m)
    {
        // For a property, the getter tells whether it is static.
        return m is FieldInfo f ? f.IsStatic : ((PropertyInfo)m).GetMethod.IsStatic;
    }

    // What Unity's inspector would have set: numbers, true or false, text, @OBJ, assets by name, comma lists.
    static object Value(string text, Type type)
    {
        CultureInfo inv = CultureInfo.InvariantCulture;
        // Parsed only when a vector, rotation or colour asks for it.
        float[] n() => text.Split(',').Select(s => float.Parse(s, inv)).ToArray();
        if (type == typeof(string)) return text;
        if (type == typeof(bool)) return bool.Parse(text);
        if (type == typeof(int)) return int.Parse(text, inv);
        if (type == typeof(float)) return float.Parse(text, inv);
        if (type == typeof(Vector3)) { float[] v = n(); return new Vector3(v[0], v[1], v[2]); }
        if (type == typeof(Quaternion)) { float[] v = n(); return new Quaternion(v[0], v[1], v[2], v[3]); }
        // Alpha is optional: "1,0,0" gives opaque red.
        if (type == typeof(Color)) { float[] v = n(); return new Color(v[0], v[1], v[2], v.Length > 3 ? v[3] : 1); }
        // Each comma part is converted to the element type, so "@A,@B" fills a GameObject[] with
        // two objects. This is checked before '@' so that a list of references works.
        if (type.IsArray)
        {
            string[] parts = text.Split(',');
            Array array = Array.CreateInstance(type.GetElementType(), parts.Length);
            for (int i = 0; i < parts.Length; i++) array.SetValue(Value(parts[i], type.GetElementType()), i);
            return array;
        }
        // "@Door" is the object Door itself, or its component of the member's type.
        if (text.StartsWith("@")) return Target(text.Substring(1), type);
        if (type == typeof(AudioClip))
        {
            // "Knock:2.5" is a clip named Knock lasting 2.5 seconds; without ':' the length is 1.
            string[] p = text.Split(':');
            return new AudioClip(p[0], p.Length > 1 ? float.Parse(p[1], inv) : 1);
        }
        if (type == typeof(Material)) return new Material(text);
        if (type == typeof(Sprite)) return new Sprite { name = text };
        throw new HostError("cannot set a " + type.Name + " from " + text);
    }

    static void Show(GameObject g)
    {
        Console.WriteLine(g.name + (g.activeInHierarchy ? " active" : " inactive") + " tag=" + g.tag + " position=" + g.transform.position + " rotation=" + g.transform.rotation);
        // Transform is left out because its position and rotation are already on the first line.
        foreach (Component c in g.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            List<string> parts = new List<string>();
            // Walks the component's class and its bases, stopping before Component and skipping
            // MonoBehaviour. A script's fields appear, and so do those of engine classes such as
            // AudioSource.
            foreach (Type t in Hierarchy(c.GetType()).TakeWhile(t => t != typeof(Component)).Where(t => t != typeof(MonoBehaviour)))
            {
                // Auto-property backing fields, whose names hold '<', and static readonly fields
                // are left out; other static fields print with "static" before them.
                foreach (FieldInfo f in t.GetFields(All).Where(f => !f.Name.Contains('<') && !(f.IsStatic && f.IsInitOnly)))
                    parts.Add((f.IsStatic ? "static " : "") + f.Name + "=" + Format(f.GetValue(f.IsStatic ? null : c)));
                // Of the properties, only bool ones without an index are read, such as
                // AudioSource.isPlaying.
                foreach (PropertyInfo p in t.GetProperties(All).Where(p => p.PropertyType == typeof(bool) && p.GetIndexParameters().Length == 0))
                    parts.Add(p.Name + "=" + Format(p.GetValue(c)));
            }
            Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", parts));
        }
    }

    static string Format(object v)
    {
        switch (v)
        {
            case null: return "null";
            // Comes before the Material and name cases: a set reference that compares equal to
            // null prints as destroyed, and its name is not read.
            case UnityEngine.Object o when o == null: return "null (destroyed)";
            case Material m: return m.name + " " + m.color + (m.colors.Count > 0 ? " " + Format(m.colors) : "");
            case UnityEngine.Object o: return o.name;
            // Must come before IEnumerable, which would print a string as a list of characters;
            // IDictionary precedes IEnumerable for the same reason.
            case string s: return "\"" + s + "\"";
            // At most two decimals: 0.333 prints 0.33, and 2 prints 2.
            case float f: return f.ToString("0.##", CultureInfo.InvariantCulture);
            case RaycastHit h: return h.transform == null ? "none" : h.transform.name;
            case IDictionary d: return "{" + string.Join(", ", d.Keys.Cast<object>().Select(k => k + ": " + Format(d[k]))) + "}";
            case IEnumerable e: return "[" + string.Join(", ", e.Cast<object>().Select(Format)) + "]";
            default: return v.ToString();
        }
    }
}
