// Stand-in for Unity's player loop, not Unity: the life cycle (Awake, OnEnable, Start, Update,
// FixedUpdate, OnDisable, OnDestroy), frames and fixed steps, coroutines, Invoke, Instantiate,
// Destroy, SendMessage; and Host, the stand-in's own API for the start and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal sealed class Invocation
    {
        public MonoBehaviour target;
        public string method;
        public double due;
        public float repeat;
    }

    internal sealed class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator body;
        public double resumeAt;
        public long resumeFrame;
    }

    internal static class World
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
        /// <summary>
        /// The fixed step is a constant 0.02 seconds in this stub; Unity starts from the same
        /// default but lets Time.fixedDeltaTime change it.
        /// </summary>
        internal const float fixedStep = 0.02f;
        internal static double time;
        /// <summary>While a scene loads, Awake waits until all of it is built.</summary>
        internal static bool loading;
        internal static long frame;
        static double accumulator;

        internal static IEnumerable<GameObject> Live() => objects.Where(g => g.InScene).ToArray();

        static List<GameObject> Tree(GameObject g)
        {
            List<GameObject> all = new List<GameObject> { g };
            foreach (Transform child in g.transform.children.ToArray()) all.AddRange(Tree(child.gameObject));
            return all;
        }

        /// <summary>Runs a change, then the Awake, OnEnable and OnDisable that it calls for.</summary>
        internal static void ChangeActive(GameObject top, Action change)
        {
            List<GameObject> tree = Tree(top);
            bool[] before = tree.Select(g => g.activeInHierarchy).ToArray();
            change();
            for (int i = 0; i < tree.Count; i++)
            {
                bool after = tree[i].activeInHierarchy;
                if (after && !before[i] && !loading)
                {
                    foreach (MonoBehaviour b in tree[i].components.OfType<MonoBehaviour>().ToArray())
                    {
                        if (!b.awoken) Awaken(b);
                        else if (b.enabled && tree[i].activeInHierarchy) Call(b, "OnEnable");
                    }
                }
                else if (before[i] && !after)
                {
                    foreach (MonoBehaviour b in tree[i].components.OfType<MonoBehaviour>().ToArray())
                    {
                        if (b.awoken && b.enabled) Call(b, "OnDisable");
                        routines.RemoveAll(r => r.owner == b);
                    }
                }
            }
        }

        internal static void Awaken(MonoBehaviour b)
        {
            b.awoken = true;
            Call(b, "Awake");
            if (b.enabled && b.gameObject.activeInHierarchy && !b.destroyed) Call(b, "OnEnable");
        }

        static MethodInfo Find(Type type, string name, bool withArg)
        {
            if (methods.TryGetValue((type, name, withArg), out MethodInfo found)) return found;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                MethodInfo[] named = t.GetMethods(flags).Where(m => m.Name == name).ToArray();
                found = named.FirstOrDefault(m => m.GetParameters().Length == (withArg ? 1 : 0))
                    ?? (withArg ? named.FirstOrDefault(m => m.GetParameters().Length == 0) : null);
            }
            methods[(type, name, withArg)] = found;
            return found;
        }

        /// <summary>Calls a script's method by name; an exception is logged, as Unity does, and the frame goes on.</summary>
        internal static bool Call(MonoBehaviour b, string name, object arg = null, bool withArg = false)
        {
            MethodInfo m = Find(b.GetType(), name, withArg);
            if (m == null) return false;
            try
            {
                m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 1 ? new[] { arg } : null, null);
            }
            catch (Exception e)
            {
                Debug.Error(e.GetType().Name + " in " + b.GetType().Name + "." + name + ": " + e.Message);
            }
            return true;
        }

        internal static void SendMessage(GameObject g, string name, object arg, bool withArg)
        {
            bool received = false;
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
            {
                received |= Call(b, name, arg, withArg);
            }
            if (!received) Debug.Error("SendMessage " + name + " has no receiver!");
        }

        internal static void Destroy(Object obj)
        {
            if (obj && !pendingDestroy.Contains(obj)) pendingDestroy.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is GameObject g)
            {
                if (g.destroyed) return;
                List<GameObject> tree = Tree(g);
                if (g.activeInHierarchy) ChangeActive(g, () => g.active = false);
                foreach (MonoBehaviour b in tree.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.awoken).ToArray())
                {
                    Call(b, "OnDestroy");
                }
                g.transform.Link(null);
                foreach (GameObject o in tree)
                {
                    o.destroyed = true;
                    foreach (Component c in o.components) Forget(c);
                    objects.Remove(o);
                }
            }
            else if (obj is Component c && !c.destroyed)
            {
                if (c is MonoBehaviour b && b.awoken)
                {
                    if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnDisable");
                    Call(b, "OnDestroy");
                }
                c.gameObject.components.Remove(c);
                Forget(c);
            }
        }

        static void Forget(Component c)
        {
            c.destroyed = true;
            invokes.RemoveAll(i => i.target == c);
            routines.RemoveAll(r => r.owner == c);
        }

        internal static T Instantiate<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject root = Clone(source, null, map);
            foreach (KeyValuePair<Object, Object> pair in map.ToArray())
            {
                if (pair.Key is Component from && from is not Transform) CopyFields(from, (Component)pair.Value, map);
            }
            root.name = source.name + "(Clone)";
            if (position.HasValue) root.transform.position = position.Value;
            if (rotation.HasValue) root.transform.rotation = rotation.Value;
            ChangeActive(root, () => root.prefab = false);
            return (T)map[original];
        }

        static GameObject Clone(GameObject g, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject c = new GameObject(g.name, g.transform is RectTransform) { tag = g.tag, layer = g.layer };
            c.active = g.active;
            c.prefab = parent is null;
            c.transform.Link(parent);
            c.transform.localPosition = g.transform.localPosition;
            c.transform.localRotation = g.transform.localRotation;
            c.transform.localScale = g.transform.localScale;
            if (g.transform is RectTransform rect)
            {
                ((RectTransform)c.transform).sizeDelta = rect.sizeDelta;
                ((RectTransform)c.transform).pivot = rect.pivot;
            }
            map[g] = c;
            map[g.transform] = c.transform;
            foreach (Component component in g.components.Where(k => k is not Transform))
            {
                Component copy = (Component)Activator.CreateInstance(component.GetType(), true);
                c.Attach(copy);
                map[component] = copy;
            }
            foreach (Transform child in g.transform.children) Clone(child.gameObject, c.transform, map);
            return c;
        }

        /// <summary>Copies a script's public fields and a stand-in's state, enabled included;
        /// references into the original's hierarchy point at the clone's counterparts.</summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                if (t == typeof(MonoBehaviour)) continue;
                bool engine = t.Assembly == typeof(World).Assembly;
                // Only the public fields of the game's scripts are copied in this stub; Unity's
                // Instantiate also copies private fields marked SerializeField, which here keep
                // the values that the constructor gives the clone.
                foreach (FieldInfo f in t.GetFields(flags).Where(f => (f.IsPublic || engine) && !f.IsNotSerialized && !f.IsInitOnly))
                {
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case Array array:
                    Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                    return copy;
                case IList list when value.GetType().IsGenericType:
                    IList listCopy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list) listCopy.Add(CopyValue(item, map));
                    return listCopy;
            }
            Type type = value.GetType();
            if (type.IsClass && type != typeof(string) && type.IsSerializable)
            {
                object copy = Activator.CreateInstance(type, true);
                // Nested serializable objects likewise get only their public fields copied here,
                // whereas Unity also copies their private SerializeField fields.
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public)) f.SetValue(copy, CopyValue(f.GetValue(value), map));
                return copy;
            }
            return value;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.Error("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Routine r = new Routine { owner = owner, body = body };
            if (Advance(r)) routines.Add(r);
            return new Coroutine();
        }

        static bool Advance(Routine r)
        {
            try
            {
                if (!r.body.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Debug.Error(e.GetType().Name + " in a coroutine of " + r.owner.GetType().Name + ": " + e.Message);
                return false;
            }
            // Only WaitForSeconds delays a coroutine in this stub; any other yielded value, a
            // nested coroutine included, resumes it on the next frame, whereas Unity waits for a
            // yielded coroutine to finish and for the next fixed step after a WaitForFixedUpdate.
            r.resumeAt = r.body.Current is WaitForSeconds wait ? time + wait.seconds - 1e-6 : time;
            r.resumeFrame = frame + 1;
            return true;
        }

        internal static void Invoke(MonoBehaviour target, string method, float delay, float repeat)
        {
            invokes.Add(new Invocation { target = target, method = method, due = time + delay - 1e-6, repeat = repeat });
        }

        static List<MonoBehaviour> Scripts() =>
            Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        static void RunStarts()
        {
            List<MonoBehaviour> waiting;
            while ((waiting = Scripts().Where(b => b.awoken && !b.started && b.enabled).ToList()).Count > 0)
            {
                foreach (MonoBehaviour b in waiting)
                {
                    if (b.started || b.destroyed || !b.enabled || !b.gameObject.activeInHierarchy) continue;
                    b.started = true;
                    Call(b, "Start");
                }
            }
        }

        static void CallAll(string name)
        {
            foreach (MonoBehaviour b in Scripts())
            {
                if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, name);
            }
        }

        internal static void Frame(float dt)
        {
            frame++;
            time += dt;
            accumulator += dt;
            // There is no cap on the fixed steps run in one long frame here; Unity limits them
            // with its maximum allowed timestep.
            while (accumulator >= fixedStep - 1e-6)
            {
                accumulator -= fixedStep;
                Time.deltaTime = fixedStep;
                RunStarts();
                CallAll("FixedUpdate");
                Physics2D.Step(fixedStep);
            }
            Time.deltaTime = dt;
            RunStarts();
            CallAll("Update");
            foreach (Invocation i in invokes.OrderBy(i => i.due).ToArray())
            {
                if (i.due > time || !invokes.Contains(i)) continue;
                if (i.repeat >= 0) i.due += Math.Max(i.repeat, dt);
                else invokes.Remove(i);
                Call(i.target, i.method);
            }
            foreach (Routine r in routines.ToArray())
            {
                if (!routines.Contains(r) || r.resumeAt > time || r.resumeFrame > frame) continue;
                if (!Advance(r)) routines.Remove(r);
            }
            Input.EndFrame();
            while (pendingDestroy.Count > 0)
            {
                Object obj = pendingDestroy[0];
                pendingDestroy.RemoveAt(0);
                DestroyNow(obj);
            }
        }

        internal static void Clear()
        {
            time = 0;
            accumulator = 0;
            // Every root object is destroyed on a load in this stub; Unity's single-mode scene
            // load keeps objects marked DontDestroyOnLoad.
            foreach (GameObject g in objects.Where(g => g.transform.parent is null).ToArray()) DestroyNow(g);
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            pendingDestroy.Clear();
            Physics2D.contacts.Clear();
            Input.Release();
            Input.EndFrame();
        }
    }

    /// <summary>
    /// Not Unity's: the stand-in's own API for the start and the tests, doing what the host does:
    /// load a scene, keep prefabs, run frames, and move the pointer.
    /// </summary>
    public static class Host
    {
        /// <summary>Length of one frame in seconds of game time.</summary>
        public static float frameTime = 1f / 60f;

        /// <summary>The errors that Unity would log: exceptions in scripts, messages with no receiver.</summary>
        public static readonly List<string> errors = new List<string>();

        /// <summary>Game time since the scene was loaded, in seconds.</summary>
        public static float time => (float)World.time;

        /// <summary>
        /// Loads a new scene: every object of the last one is destroyed, then build makes the new one,
        /// with its fields set as a scene file holds them, before Awake and OnEnable run on it.
        /// </summary>
        public static void LoadScene(Action build)
        {
            World.Clear();
            errors.Clear();
            World.loading = true;
            try
            {
                build();
            }
            finally
            {
                World.loading = false;
            }
            foreach (GameObject g in World.Live().Where(g => g.activeInHierarchy))
            {
                foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToArray())
                {
                    if (g.activeInHierarchy) World.Awaken(b);
                }
            }
        }

        /// <summary>A new object kept out of the scene; its clones are in it. Build its children with Child.</summary>
        public static GameObject Prefab(string name)
        {
            GameObject g = new GameObject(name) { prefab = true };
            return g;
        }

        /// <summary>A new child object, parented before any component is added to it.</summary>
        public static GameObject Child(GameObject parent, string name, bool rect = false)
        {
            GameObject g = new GameObject(name, rect);
            g.transform.Link(parent.transform);
            return g;
        }

        /// <summary>The objects now in the scene.</summary>
        public static GameObject[] Objects() => World.Live().ToArray();

        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++) World.Frame(frameTime);
        }

        public static void StepSeconds(float seconds) => Step((int)Math.Ceiling(seconds / frameTime - 1e-4));

        public static void PointerDown(Vector2 position) => Input.Press(position);
        public static void PointerUp() => Input.Release();

        public static void SetLayerName(int layer, string name) => LayerMask.names[layer] = name;
    }
}
