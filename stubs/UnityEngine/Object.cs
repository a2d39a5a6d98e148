// Stand-in for Unity (not the engine): objects, components and behaviours as src/ uses them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;

        public virtual string name { get; set; }

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        /// <summary>False for null and for destroyed objects, as in Unity.</summary>
        public static implicit operator bool(Object o) => Alive(o);

        public static bool operator ==(Object a, Object b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(b, null)) return !Alive(a);
            if (ReferenceEquals(a, null)) return !Alive(b);
            return false;
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) => Host.QueueDestroy(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            go.transform.root.gameObject.keep = true;
        }

        public static T Instantiate<T>(T original) where T : Object => Host.Clone(original, null);

        /// <summary>
        /// The rotation argument is ignored here, while Unity applies it to the copy; only the
        /// position is passed on.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Host.Clone(original, position);

        /// <summary>
        /// Returns only the name; Unity's ToString adds the type in parentheses after it.
        /// </summary>
        public override string ToString() => name;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool keep;
        internal bool asset;

        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool register)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            if (register)
            {
                Host.objects.Add(this);
            }
        }

        public GameObject gameObject => this;
        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy => activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active { get => activeSelf; set => SetActive(value); }
        internal bool inScene => !destroyed && !transform.root.gameObject.asset;

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            activeSelfValue = value;
            if (value)
            {
                Host.Wake(this);
            }
            else
            {
                Host.StopCoroutinesOfInactive();
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found && !c.destroyed) return found;
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            if (inScene && activeInHierarchy)
            {
                Host.Awake(component as MonoBehaviour);
            }
            return component;
        }

        /// <summary>Calls the named method, public or private, on every component of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour mb && !c.destroyed)
                {
                    Host.Call(mb, methodName, value);
                }
            }
        }

        /// <summary>Active scene objects only, by name.</summary>
        public static GameObject Find(string name) => Host.objects.Find(go => go.name == name && go.inScene && go.activeInHierarchy);

        /// <summary>
        /// A tag that no scene object has gives null here; Unity throws for a tag missing from its
        /// tag list, which this stub does not keep.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Host.objects.Find(go => go.tag == tag && go.inScene && go.activeInHierarchy);
    }

    public class Component : Object
    {
        [field: NonSerialized] public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
    }

    public class Transform : Component
    {
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        [NonSerialized] Transform parentValue;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        /// <summary>Setting the parent keeps the world position, as in Unity.</summary>
        public Transform parent
        {
            get => parentValue;
            set
            {
                Vector3 world = position;
                parentValue?.children.Remove(this);
                parentValue = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Transform root => parentValue == null ? this : parentValue.root;
        public Vector3 lossyScale => parentValue == null ? localScale : Vector3.Scale(parentValue.lossyScale, localScale);

        public Vector3 position
        {
            get => parentValue == null ? localPosition : parentValue.TransformPoint(localPosition);
            set => localPosition = parentValue == null ? value : parentValue.InverseTransformPoint(value);
        }

        /// <summary>
        /// Transforms keep no rotation, so a point is only scaled and offset; Unity's
        /// TransformPoint also rotates it.
        /// </summary>
        public Vector3 TransformPoint(Vector3 point) => position + Vector3.Scale(lossyScale, point);
        public Vector3 TransformPoint(float x, float y, float z) => TransformPoint(new Vector3(x, y, z));

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 scale = lossyScale;
            Vector3 d = point - position;
            return new Vector3(scale.x == 0 ? 0 : d.x / scale.x, scale.y == 0 ? 0 : d.y / scale.y, scale.z == 0 ? 0 : d.z / scale.z);
        }

        /// <summary>Finds a direct child by name, active or not.</summary>
        public Transform Find(string name) => children.Find(c => c.gameObject.name == name && !c.destroyed);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field, so setting it calls no OnEnable or OnDisable, as Unity's enabled property
        /// does.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
        public void StopAllCoroutines() => Host.StopCoroutines(this);
        public void Invoke(string methodName, float time) => Host.Invoke(this, methodName, time, -1f);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Host.Invoke(this, methodName, time, repeatRate);
        public static void print(object message) => Debug.Log(message);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal int yieldFrame;
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
