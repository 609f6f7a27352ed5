// Plain stand-in for Unity's engine, so that these scripts run here; it is not Unity.
// Objects, the loaded scene, components, messages, frames and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        /// <summary>
        /// Destruction takes effect at once here, so the object drops out of every Find and
        /// compares equal to null straight away; Unity waits until the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj != null) obj.Kill();
        }
        internal virtual void Kill() { destroyed = true; }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            go.transform.root.gameObject.kept = true;
        }

        /// <summary>
        /// Only public instance fields are copied onto the clone's components here, while Unity
        /// also copies private fields marked for serialization.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = source.Copy(null, copies);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in copies.ToList())
                if (pair.Key is Component from) ((Component)pair.Value).CopyFields(from, copies);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)copies[original];
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        private bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Attach(new Transform());
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value) { active = value; }
        public bool CompareTag(string t) { return tag == t; }

        /// <summary>
        /// A name is matched whole here, while Unity treats a name containing a slash as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) { return Engine.Active().FirstOrDefault(g => g.name == name); }
        /// <summary>
        /// A tag that no object carries gives null here for any tag, while Unity throws when the
        /// tag is not defined in the project.
        /// </summary>
        public static GameObject FindWithTag(string tag) { return Engine.Active().FirstOrDefault(g => g.tag == tag); }
        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Active().Where(g => g.tag == tag).ToArray(); }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type) { return Attach((Component)Activator.CreateInstance(type)); }
        private Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() { return Below().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray(); }
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        internal IEnumerable<GameObject> Below()
        {
            yield return this;
            foreach (Transform child in transform.children.ToList())
                foreach (GameObject g in child.gameObject.Below()) yield return g;
        }

        public void SendMessage(string methodName) { Send(methodName, false, null, false); }
        public void SendMessage(string methodName, object value) { Send(methodName, true, value, false); }
        public void BroadcastMessage(string methodName) { Send(methodName, false, null, true); }
        /// <summary>
        /// A message that nothing receives is only printed as a log line here, where Unity's
        /// default for SendMessage reports it as an error.
        /// </summary>
        private void Send(string methodName, bool hasValue, object value, bool down)
        {
            bool received = false;
            foreach (GameObject g in down ? Below().ToList() : new List<GameObject> { this })
                if (g.activeInHierarchy)
                    foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                        if (!b.destroyed && Engine.Call(b, methodName, hasValue, value)) received = true;
            if (!received) Debug.Log((down ? "BroadcastMessage " : "SendMessage ") + methodName + " has no receiver!");
        }

        internal GameObject Copy(Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(name);
            copies[this] = copy;
            copies[transform] = copy.transform;
            copy.tag = tag;
            copy.active = active;
            copy.transform.parent = parent;
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            foreach (Component c in components.Where(c => !(c is Transform)))
                copies[c] = copy.AddComponent(c.GetType());
            foreach (Transform child in transform.children)
                child.gameObject.Copy(copy.transform, copies);
            return copy;
        }

        internal override void Kill()
        {
            foreach (Transform child in transform.children.ToList()) child.gameObject.Kill();
            foreach (Component c in components.ToList()) c.Kill();
            transform.parent = null;
            Engine.objects.Remove(this);
            destroyed = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public bool CompareTag(string t) { return gameObject.tag == t; }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
        public void BroadcastMessage(string methodName) { gameObject.BroadcastMessage(methodName); }

        internal override void Kill()
        {
            gameObject.components.Remove(this);
            destroyed = true;
        }

        // As Unity copies an object's serialized (public) fields, references inside the copy pointing at the copy.
        internal void CopyFields(Component from, Dictionary<Object, Object> copies)
        {
            foreach (FieldInfo f in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                object value = f.GetValue(from);
                if (value is Object o && copies.TryGetValue(o, out Object mapped)) value = mapped;
                if (!f.IsInitOnly) f.SetValue(this, value);
            }
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Enabled is a plain field here: turning it off never calls OnDisable, and turning it on
        /// calls OnEnable only on the next Frame, while Unity calls both at once.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, onEnabled;
        private readonly List<Routine> routines = new List<Routine>();

        private class Routine
        {
            public IEnumerator body;
            public int frame;
            public double wake;
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Routine r = new Routine { body = routine };
            if (Step(r)) routines.Add(r);
            return new Coroutine();
        }

        public void StopAllCoroutines() { routines.Clear(); }

        private static bool Step(Routine r)
        {
            if (!r.body.MoveNext()) return false;
            r.frame = Engine.frame + 1;
            r.wake = r.body.Current is WaitForSeconds w ? Time.now + w.seconds : 0;
            return true;
        }

        internal void Tick()
        {
            if (destroyed || !gameObject.activeInHierarchy) { routines.Clear(); return; }
            foreach (Routine r in routines.ToList())
            {
                if (destroyed || !gameObject.activeInHierarchy) { routines.Clear(); return; }
                if (!routines.Contains(r)) continue;
                if (Engine.frame < r.frame || Time.now < r.wake - 1e-6) continue;
                if (!Engine.Guard(() => Step(r), GetType().Name)) routines.Remove(r);
            }
        }

        internal override void Kill()
        {
            routines.Clear();
            base.Kill();
        }
    }

    public sealed class Coroutine { }
    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // What Unity's player loop does: the host and the tests call Frame with a time step.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static int frame;
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        public static GameObject[] Objects { get { return objects.ToArray(); } }
        internal static IEnumerable<GameObject> Active() { return objects.ToList().Where(g => g.activeInHierarchy); }

        public static void Frame(float step)
        {
            frame++;
            Time.Advance(step);
            MonoBehaviour[] all = objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
            // Awake runs on the first Frame after an object is made, while Unity calls it as soon
            // as an active object is created or the component is added.
            foreach (MonoBehaviour b in all)
                if (Live(b) && !b.awoken) { b.awoken = true; Call(b, "Awake", false, null); }
            // OnEnable once a script is enabled, after its Awake and before its Start.
            foreach (MonoBehaviour b in all)
            {
                bool on = Live(b) && b.enabled;
                if (on && !b.onEnabled) Call(b, "OnEnable", false, null);
                b.onEnabled = on;
            }
            foreach (MonoBehaviour b in all)
                if (Live(b) && b.enabled && !b.started) { b.started = true; Call(b, "Start", false, null); }
            // FixedUpdate runs exactly once per Frame here, while Unity runs it on its own fixed
            // time step, zero or several times a frame.
            foreach (MonoBehaviour b in all)
                if (Live(b) && b.enabled && b.started) Call(b, "FixedUpdate", false, null);
            foreach (MonoBehaviour b in all)
                if (Live(b) && b.enabled && b.started) Call(b, "Update", false, null);
            foreach (MonoBehaviour b in all)
                b.Tick();
        }

        private static bool Live(MonoBehaviour b) { return !b.destroyed && b.gameObject.activeInHierarchy; }

        // Empties the scene and the clock: a fresh start (the tests call it).
        public static void Reset()
        {
            foreach (GameObject g in objects.ToList()) g.Kill();
            objects.Clear();
            Time.Reset();
            Application.loadedLevelName = "";
        }

        // Calls a method by name, public or private, with one parameter or none; false when there is none.
        public static bool Call(object target, string name, bool hasValue, object value)
        {
            MethodInfo m = Find(target.GetType(), name, hasValue);
            if (m == null) return false;
            object[] args = m.GetParameters().Length == 1 ? new[] { value } : null;
            Guard(() => m.Invoke(target, args), target.GetType().Name + "." + name);
            return true;
        }

        private static MethodInfo Find(Type type, string name, bool hasValue)
        {
            string key = type.FullName + "." + name + hasValue;
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            List<MethodInfo> candidates = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                candidates.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1));
            found = candidates.OrderBy(m => m.GetParameters().Length == (hasValue ? 1 : 0) ? 0 : 1).FirstOrDefault();
            if (found != null && !hasValue && found.GetParameters().Length == 1) found = null;
            methods[key] = found;
            return found;
        }

        // As Unity does, an exception in a script is printed and the game goes on.
        internal static bool Guard(Func<bool> action, string where)
        {
            try { return action(); }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Console.WriteLine("exception in " + where + ": " + inner.GetType().Name + ": " + inner.Message
                    + " " + inner.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
                return false;
            }
        }
        public static void Guard(Action action, string where) { Guard(() => { action(); return true; }, where); }
    }
}
