// Stand-in of the Unity engine, not the engine itself: the frame loop that the host steps. It
// calls the scripts' Awake, Start, Update and trigger methods by name, resumes coroutines,
// copies objects, and at the end of a frame destroys objects and loads a pending scene.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public double wake;
        }

        public static readonly List<GameObject> objects = new List<GameObject>();
        // The host's builder of each scene, by the name that LoadLevel is given.
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string scene;
        public static bool quit;
        internal static string pending_level;
        internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static double time;

        /// <summary>
        /// Every object is dropped on load, and none gets OnDestroy. Unity would call OnDestroy and
        /// keep objects marked DontDestroyOnLoad.
        /// </summary>
        public static void Load(string name)
        {
            foreach (GameObject go in objects) go.destroyed = true;
            objects.Clear();
            coroutines.Clear();
            touching.Clear();
            scene = name;
            scenes[name]();
        }

        public static void Step(float step)
        {
            Time.deltaTime = step * Time.timeScale;
            time += Time.deltaTime;
            foreach (MonoBehaviour c in Live<MonoBehaviour>())
                if (!c.started)
                {
                    Awake(c);
                    c.started = true;
                    if (Call(c, "Start", null) is IEnumerator routine) StartCoroutine(c, routine);
                }
            foreach (MonoBehaviour c in Live<MonoBehaviour>())
                if (c.started) Call(c, "Update", null);
            foreach (Coroutine co in coroutines.ToArray())
                if (co.owner.gameObject.destroyed) coroutines.Remove(co);
                else if (time >= co.wake) Resume(co);
            // Trigger messages come after Update and the coroutines here, whereas Unity sends them
            // in its physics step before Update.
            Triggers();
            Input.EndFrame();
            foreach (GameObject go in destroyed) Remove(go);
            destroyed.Clear();
            if (pending_level != null)
            {
                string name = pending_level;
                pending_level = null;
                Load(name);
            }
        }

        // The components of type T on active scene objects, in the order the objects were made.
        public static List<T> Live<T>() => objects.Where(g => g.live).SelectMany(g => g.components).OfType<T>().ToList();

        internal static void Awake(Component c)
        {
            if (c.awoken) return;
            c.awoken = true;
            Call(c, "Awake", null);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) => Resume(new Coroutine { owner = owner, routine = routine });

        static void Resume(Coroutine co)
        {
            coroutines.Remove(co);
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Console.Error.WriteLine(e); return; }
            if (!more) return;
            co.wake = time + (co.routine.Current is WaitForSeconds wait ? wait.seconds : 0.0001);
            coroutines.Add(co);
        }

        // Calls the named method, public or not, with no argument or one; false when there is none.
        static object Call(Component c, string name, object argument)
        {
            Type type = c.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
                methods[(type, name)] = method = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == (argument == null ? 0 : 1));
            if (method == null) return false;
            try { return method.Invoke(c, argument == null ? null : new[] { argument }) ?? true; }
            catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); return true; }
        }

        internal static bool Send(GameObject go, string name, object argument)
        {
            bool received = false;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour && !(Call(c, name, argument) is false)) received = true;
            return received;
        }

        // Two active colliders under different roots, one of them a trigger, whose boxes overlap.
        static void Triggers()
        {
            List<Collider> colliders = Live<Collider>();
            List<(Collider, Collider)> now = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Unlike Unity, a trigger pair here needs no Rigidbody, OnTriggerExit is never
                    // sent, and the boxes stay axis-aligned whatever the rotation.
                    if ((a.isTrigger || b.isTrigger) && a.transform.root != b.transform.root && Overlap(a, b)) now.Add((a, b));
                }
            foreach ((Collider a, Collider b) in now)
            {
                string method = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
                Send(a.gameObject, method, b);
                Send(b.gameObject, method, a);
            }
            touching = new HashSet<(Collider, Collider)>(now);
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 d = a.transform.position - b.transform.position, s = (a.size + b.size) * 0.5f;
            return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
        }

        static void Remove(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
            go.transform.parent?.children.Remove(go.transform);
        }

        // A copy of the whole hierarchy, named "NAME(Clone)"; the copied scripts' fields that
        // pointed inside the original point at the copy's own parts.
        internal static GameObject Copy(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, null, map);
            copy.name = original.name + "(Clone)";
            Object Map(Object o) => o != null && map.TryGetValue(o, out Object mapped) ? mapped : o;
            foreach (Component c in map.Values.OfType<Component>())
                for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(c);
                        if (value is Object o) f.SetValue(c, Map(o));
                        if (value is Object[] array && array.Any(e => Map(e) != e))
                        {
                            Array copied = (Array)array.Clone();
                            for (int i = 0; i < array.Length; i++) copied.SetValue(Map(array[i]), i);
                            f.SetValue(c, copied);
                        }
                    }
            foreach (Component c in map.Values.OfType<Component>())
                if (c.gameObject.live) Awake(c);
            return copy;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(original.name) { tag = original.tag, active_self = original.active_self };
            map[original] = go;
            map[original.transform] = go.transform;
            go.transform.parent = parent;
            go.transform.localPosition = original.transform.localPosition;
            go.transform.localRotation = original.transform.localRotation;
            go.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components)
                if (!(c is Transform)) map[c] = c.CloneTo(go);
            foreach (Transform child in original.transform.children) CopyTree(child.gameObject, go.transform, map);
            return go;
        }
    }
}
