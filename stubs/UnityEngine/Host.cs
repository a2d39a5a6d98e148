// Stand-in for Unity (not the engine): the one world of objects and the frame loop, stepped by the
// host's part (the example or a test) as the engine would run it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, float due, float rate)> invokes = new List<(MonoBehaviour, string, float, float)>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static double clock;
        static double fixedTime;
        internal static string pendingScene;

        /// <summary>Seconds of one frame; FixedUpdate runs at Time.fixedDeltaTime steps within them.</summary>
        public static float frameTime = 0.02f;
        public static readonly List<string> log = new List<string>();
        public static readonly List<Exception> errors = new List<Exception>();
        public static readonly List<string> openedURLs = new List<string>();

        /// <summary>A new, empty world, as at the start of the program, in the named scene.</summary>
        public static void Reset(string scene = "")
        {
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            log.Clear();
            errors.Clear();
            openedURLs.Clear();
            pendingScene = null;
            Time.time = 0;
            Time.frameCount = 0;
            clock = 0;
            fixedTime = 0;
            Input.Clear();
            PlayerPrefs.Reload();
            // A fixed seed makes Random give the same numbers on every run, whereas Unity seeds it
            // differently at each start.
            Random.InitState(0);
            SceneManager.Reset(scene);
            KongregateAPI.Reset();
        }

        /// <summary>A GameObject kept outside the scene, as an asset: only its copies take part.</summary>
        public static GameObject Prefab(string name)
        {
            var go = new GameObject(name, true);
            go.asset = true;
            return go;
        }

        /// <summary>The active scene objects of that name.</summary>
        public static List<GameObject> FindAll(string name) => objects.FindAll(go => go.name == name && go.inScene && go.activeInHierarchy);

        public static void Press(KeyCode key) => Input.pressed.Add(key);
        public static void Release(KeyCode key) => Input.released.Add(key);

        public static void Run(float seconds)
        {
            float end = Time.time + seconds - frameTime / 2;
            while (Time.time < end) Step();
        }

        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++) Frame();
        }

        static IEnumerable<MonoBehaviour> Running() =>
            objects.Where(go => go.inScene && go.activeInHierarchy).SelectMany(go => go.components.ToArray()).OfType<MonoBehaviour>().ToList();

        static void Send(string message)
        {
            foreach (MonoBehaviour mb in Running())
            {
                if (mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, message, null);
            }
        }

        static void Frame()
        {
            Time.frameCount++;
            clock += frameTime;
            Time.time = (float)clock;
            Time.deltaTime = frameTime;
            Input.BeginFrame();
            foreach (MonoBehaviour mb in Running())
            {
                if (mb.awoken && !mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy)
                {
                    mb.started = true;
                    Call(mb, "Start", null);
                }
            }
            Time.deltaTime = Time.fixedDeltaTime;
            while (fixedTime + Time.fixedDeltaTime <= clock + 1e-6)
            {
                fixedTime += Time.fixedDeltaTime;
                Send("FixedUpdate");
            }
            Time.deltaTime = frameTime;
            Send("Update");
            Send("LateUpdate");
            // Coroutines resume after LateUpdate here, while Unity resumes them between Update and
            // LateUpdate; any yielded value other than WaitForSeconds, a nested coroutine or
            // WaitForEndOfFrame included, just waits one frame.
            foreach (Coroutine c in coroutines.ToList())
            {
                c.done |= c.owner.destroyed;
                if (!c.done && Time.frameCount > c.yieldFrame && Time.time >= c.resumeAt - 1e-4f) Resume(c);
            }
            coroutines.RemoveAll(c => c.done);
            foreach (var entry in invokes.ToList())
            {
                if (Time.time < entry.due - 1e-4f) continue;
                invokes.Remove(entry);
                if (!entry.owner) continue;
                if (entry.rate >= 0) invokes.Add((entry.owner, entry.method, entry.due + entry.rate, entry.rate));
                Call(entry.owner, entry.method, null);
            }
            EndFrame();
        }

        static void EndFrame()
        {
            while (destroyQueue.Count > 0)
            {
                Object target = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                DestroyNow(target);
            }
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                foreach (GameObject go in objects.Where(go => go.inScene && go.transform.parent == null && !go.keep).ToList())
                {
                    DestroyNow(go);
                }
                SceneManager.Loaded(scene);
            }
        }

        internal static void QueueDestroy(Object target)
        {
            if (target) destroyQueue.Add(target);
        }

        static void DestroyNow(Object target)
        {
            if (!target) return;
            if (target is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToList()) DestroyNow(c);
                go.destroyed = true;
                go.transform.parent?.children.Remove(go.transform);
                objects.Remove(go);
            }
            else if (target is Component c)
            {
                target.destroyed = true;
                if (c is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy", null);
                c.gameObject.components.Remove(c);
            }
        }

        /// <summary>Runs Awake on the behaviours of an object and its children once they are active in the scene.</summary>
        internal static void Wake(GameObject go)
        {
            if (!go.inScene || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToList()) Awake(c as MonoBehaviour);
            foreach (Transform child in go.transform.children.ToList()) Wake(child.gameObject);
        }

        internal static void Awake(MonoBehaviour mb)
        {
            if (mb == null || mb.awoken) return;
            mb.awoken = true;
            Call(mb, "Awake", null);
        }

        internal static void StopCoroutinesOfInactive() => coroutines.ForEach(co => co.done |= !co.owner.gameObject.activeInHierarchy);

        internal static void StopCoroutines(MonoBehaviour owner) => coroutines.ForEach(co => co.done |= co.owner == owner);

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Resume(c);
            return c;
        }

        static void Resume(Coroutine c)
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
                c.done = true;
                Debug.LogException(e);
                return;
            }
            c.yieldFrame = Time.frameCount;
            c.resumeAt = c.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time, float rate) => invokes.Add((owner, method, Time.time + time, rate));

        /// <summary>Calls a method by name, public or private, as the engine's messages do; an exception is logged and the frame goes on.</summary>
        internal static void Call(MonoBehaviour target, string name, object value)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                }
                methods[(type, name)] = method;
            }
            if (method == null) return;
            try
            {
                method.Invoke(target, method.GetParameters().Length == 1 ? new[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        /// <summary>Copies an object with its children and components, as Instantiate does.</summary>
        internal static T Clone<T>(T original, Vector3? position) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            var pairs = new List<(Component from, Component to)>();
            GameObject copy = CloneTree(source, null, map, pairs);
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = position ?? source.transform.position;
            foreach (var (from, to) in pairs)
            {
                for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Every instance field not marked NonSerialized or readonly is copied,
                        // private ones included, whereas Unity's Instantiate copies only
                        // serialized fields and leaves the rest at their initial values.
                        if (!f.IsNotSerialized && !f.IsInitOnly) f.SetValue(to, Map(f.GetValue(from), map));
                    }
                }
            }
            Wake(copy);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var go = new GameObject(source.name, true) { tag = source.tag, layer = source.layer, activeSelfValue = source.activeSelfValue };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.parent = parent;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.gameObject = go;
                go.components.Add(copy);
                map[c] = copy;
                pairs.Add((c, copy));
            }
            foreach (Transform child in source.transform.children) CloneTree(child.gameObject, go.transform, map, pairs);
            return go;
        }

        static object Map(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Material m:
                    return new Material(m);
                case Object o:
                    return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case Array array:
                    var copy = (Array)array.Clone();
                    for (int i = 0; i < copy.Length; i++) copy.SetValue(Map(copy.GetValue(i), map), i);
                    return copy;
                case IList list when value.GetType().IsGenericType:
                    var newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list) newList.Add(Map(item, map));
                    return newList;
            }
            // Any other value, such as a dictionary or a plain class instance, is shared by
            // reference between the original and the copy, while in Unity the copy does not share
            // it.
            return value;
        }
    }
}
