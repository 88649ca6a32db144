// Stand-in for the Unity engine (not Unity's code): the player loop that Unity runs. Only the
// example and the tests call this class: it registers scene builders by index and steps frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float at;
            public int frame;
        }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool building;
        static float fixedTime;
        internal static int pendingScene = -1;

        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>Every Debug.Log line since the last Reset.</summary>
        public static readonly List<string> Log = new List<string>();

        /// <summary>The root objects of the scene, active or not.</summary>
        public static GameObject[] Roots { get { return roots.ToArray(); } }

        public static IReadOnlyDictionary<string, object> Prefs { get { return PlayerPrefs.values; } }

        public static void Register(int index, Action build) { scenes[index] = build; }

        /// <summary>A fresh start: no scene, no saved prefs, time at zero, Random seeded.</summary>
        public static void Reset(int seed)
        {
            Unload();
            PlayerPrefs.values.Clear();
            Log.Clear();
            Time.timeScale = 1;
            Time.time = 0;
            Time.frameCount = 0;
            fixedTime = 0;
            pendingScene = -1;
            QuitRequested = false;
            Input.horizontal = Input.vertical = 0;
            Random.random = new System.Random(seed);
        }

        /// <summary>Takes a prefab out of the scene: it gets no messages until Instantiate clones it.</summary>
        public static GameObject Prefab(GameObject go)
        {
            roots.Remove(go);
            return go;
        }

        public static void SetAxes(float horizontal, float vertical)
        {
            Input.horizontal = horizontal;
            Input.vertical = vertical;
        }

        /// <summary>An object by name or by a path from a root object, active or not.</summary>
        public static GameObject Find(string path)
        {
            foreach (GameObject root in roots.ToArray())
            {
                foreach (GameObject go in Tree(root, false))
                {
                    if (go.name == path) return go;
                }
                int slash = path.IndexOf('/');
                if (slash > 0 && root.name == path.Substring(0, slash))
                {
                    Transform t = root.transform.Find(path.Substring(slash + 1));
                    if (t != null) return t.gameObject;
                }
            }
            return null;
        }

        /// <summary>Destroys the current scene and builds scene index; its active objects wake.</summary>
        public static void Load(int index)
        {
            Unload();
            building = true;
            try { scenes[index](); }
            finally { building = false; }
            foreach (GameObject go in roots.ToArray()) Enable(go);
        }

        // Destroys every object of the scene, its coroutines and pending destroys.
        static void Unload()
        {
            foreach (GameObject go in roots.ToArray()) Kill(go);
            roots.Clear();
            routines.Clear();
            destroyQueue.Clear();
        }

        /// <summary>Plays seconds of game time at 60 frames a second.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 60); i > 0; i--) Frame();
        }

        public static void Frame()
        {
            // What a command did between frames (a click, a message) ends its frame first.
            EndOfFrame();
            float dt = 1f / 60;
            Time.frameCount++;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> scripts = Scripts();
            foreach (MonoBehaviour m in scripts)
            {
                if (!m.started && Live(m))
                {
                    m.started = true;
                    Call(m, "Start");
                }
            }
            // FixedUpdate runs 50 times a second of scaled time.
            for (fixedTime += Time.deltaTime; fixedTime >= 0.02f - 1e-5f; fixedTime -= 0.02f)
            {
                Time.deltaTime = 0.02f;
                foreach (MonoBehaviour m in Scripts()) if (m.started && Live(m)) Call(m, "FixedUpdate");
            }
            Time.deltaTime = dt * Time.timeScale;
            foreach (MonoBehaviour m in scripts) if (m.started && Live(m)) Call(m, "Update");
            foreach (Routine r in routines.ToArray())
            {
                if (!Live(r.owner)) routines.Remove(r);
                else if (Time.frameCount > r.frame && Time.time >= r.at && !Step(r)) routines.Remove(r);
            }
            EndOfFrame();
        }

        // Destroys, then a scene load, as Unity does them at the end of a frame.
        static void EndOfFrame()
        {
            foreach (GameObject go in destroyQueue.ToArray()) Kill(go);
            destroyQueue.Clear();
            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                Load(index);
            }
        }

        internal static IEnumerable<GameObject> Active()
        {
            foreach (GameObject root in roots.ToArray())
            {
                foreach (GameObject go in Tree(root, true)) yield return go;
            }
        }

        static IEnumerable<GameObject> Tree(GameObject go, bool activeOnly)
        {
            if (activeOnly && !go.activeSelf) yield break;
            yield return go;
            foreach (Transform child in go.transform.children.ToArray())
            {
                foreach (GameObject d in Tree(child.gameObject, activeOnly)) yield return d;
            }
        }

        static List<MonoBehaviour> Scripts()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in Active())
            {
                foreach (Component c in go.components) if (c is MonoBehaviour m) list.Add(m);
            }
            return list;
        }

        static bool Live(MonoBehaviour m) { return !m.destroyed && m.enabled && m.gameObject.activeInHierarchy; }

        internal static GameObject Instantiate(GameObject original, Vector3? position, Quaternion? rotation)
        {
            GameObject go = CloneTree(original);
            go.name = original.name + "(Clone)";
            roots.Add(go);
            if (position.HasValue) go.transform.position = position.Value;
            if (rotation.HasValue) go.transform.rotation = rotation.Value;
            Enable(go);
            return go;
        }

        // Clones the object, its children and its components with their field values (arrays copied).
        static GameObject CloneTree(GameObject original)
        {
            GameObject go = (GameObject)original.Copy();
            go.components = new List<Component>();
            foreach (Component c in original.components)
            {
                Component copy = c is Transform t ? t.CloneTree(go) : (Component)c.Copy();
                copy.gameObject = go;
                foreach (FieldInfo f in copy.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (f.GetValue(copy) is Array a) f.SetValue(copy, a.Clone());
                }
                if (copy is MonoBehaviour m) m.awoken = m.started = false;
                go.components.Add(copy);
            }
            go.transform = (Transform)go.components[0];
            foreach (Transform child in original.transform.children)
            {
                CloneTree(child.gameObject).transform.parent = go.transform;
            }
            return go;
        }

        internal static void Wake(MonoBehaviour m)
        {
            if (building) return;
            if (!m.awoken)
            {
                m.awoken = true;
                Call(m, "Awake");
            }
            if (m.enabled && m.gameObject.activeInHierarchy) Call(m, "OnEnable");
        }

        // Awake (the first time) and OnEnable for an object that has just become active.
        internal static void Enable(GameObject go)
        {
            if (building || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour m) Wake(m);
            foreach (Transform child in go.transform.children.ToArray()) Enable(child.gameObject);
        }

        // OnDisable for an object that was active and its active children.
        internal static void Disable(GameObject go, bool top)
        {
            if (!top && !go.activeSelf) return;
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour m && m.awoken && m.enabled) Call(m, "OnDisable");
            }
            foreach (Transform child in go.transform.children.ToArray()) Disable(child.gameObject, false);
        }

        static void Kill(GameObject go)
        {
            if (go.destroyed) return;
            if (go.activeInHierarchy) Disable(go, true);
            foreach (GameObject d in Tree(go, false))
            {
                d.destroyed = true;
                foreach (Component c in d.components) c.destroyed = true;
            }
            go.transform.parent = null;
            roots.Remove(go);
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            if (Step(r)) routines.Add(r);
        }

        static bool Step(Routine r)
        {
            if (!r.body.MoveNext()) return false;
            r.frame = Time.frameCount;
            r.at = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
            return true;
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo info))
            {
                info = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(type, name)] = info;
            }
            return info;
        }

        /// <summary>Calls a script's message by name, private or public, if it has one.</summary>
        internal static object Call(MonoBehaviour m, string name, object arg = null)
        {
            MethodInfo info = Method(m.GetType(), name);
            if (info == null) return null;
            try
            {
                return info.Invoke(m, info.GetParameters().Length == 1 ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
