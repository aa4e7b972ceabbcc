// Stand-in for UnityEngine's object model (Unity can't run here): objects, game objects, components, behaviours and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool dead;

        public virtual string name { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.dead, bn = b is null || b.dead;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => !(o is null) && !o.dead;

        /// <summary>
        /// Equality here is by reference only, so a destroyed object never Equals null, unlike
        /// Unity, where Equals follows the same destroyed-counts-as-null rule as ==.
        /// </summary>
        public override bool Equals(object o) => ReferenceEquals(this, o);

        public override int GetHashCode() => base.GetHashCode();

        internal static T Live<T>(T o) where T : Object => o is object && o.dead ? throw new MissingReferenceException(o.GetType().Name + " " + o.name + " has been destroyed") : o;

        internal Object CopyAsset() => (Object)MemberwiseClone();

        public static Object Instantiate(Object original) => Assets.Clone(original, null);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object copy = Assets.Clone(original, null);
            Transform t = (copy as GameObject)?.transform ?? (copy as Component)?.transform;
            if (t != null)
            {
                t.position = position;
                t.localRotation = rotation;
            }
            return copy;
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Instantiate((Object)original, position, rotation);

        public static void Destroy(Object obj) => PlayerLoop.Doom(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            // This stub walks up from a child and marks its topmost ancestor as kept, whereas
            // Unity applies DontDestroyOnLoad only to root objects and logs a warning for others.
            Transform t = (target as GameObject)?.transform ?? (target as Component)?.transform;
            while (t?.parentT is object)
            {
                t = t.parentT;
            }
            if (t != null)
            {
                t.go.keep = true;
            }
        }

        public static Object FindObjectOfType(Type type) => PlayerLoop.All().SelectMany(g => g.comps).FirstOrDefault(type.IsInstanceOfType);

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        public static T[] FindObjectsOfType<T>() where T : Object => PlayerLoop.All().SelectMany(g => g.comps).OfType<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool live, keep, active = true;

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool live)
        {
            this.name = name;
            // Every game object here starts with a RectTransform, where Unity adds a plain
            // Transform; the transform property relies on it staying at index 0.
            comps.Add(new RectTransform { go = this });
            if (live)
            {
                this.live = true;
                PlayerLoop.roots.Add(this);
            }
        }

        public Transform transform => (Transform)Live(this).comps[0];

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parentT is null || transform.parentT.go.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (Live(this).active != value)
            {
                active = value;
                PlayerLoop.Wake(this);
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component c in Live(this).comps)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default;
        }

        /// <summary>
        /// Unlike the generic overload and unlike Unity, this and GetComponents skip the destroyed
        /// check, so on a destroyed object they read the leftover list instead of throwing.
        /// </summary>
        public Component GetComponent(Type type) => comps.FirstOrDefault(type.IsInstanceOfType);

        public T[] GetComponents<T>() => comps.OfType<T>().ToArray();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }

        private static void Collect<T>(GameObject g, bool all, List<T> list)
        {
            if (!all && !g.activeInHierarchy)
            {
                return;
            }
            list.AddRange(g.comps.OfType<T>());
            foreach (Transform k in g.transform.kids)
            {
                Collect(k.go, all, list);
            }
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(r.m_Type0) == null)
                {
                    AddComponent(r.m_Type0);
                }
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            comps.Add(c);
            PlayerLoop.Wake(this);
            return c;
        }

        public static GameObject Find(string name)
        {
            string[] parts = name.TrimStart('/').Split('/');
            IEnumerable<GameObject> from = name.StartsWith("/") ? PlayerLoop.roots.ToList() : PlayerLoop.All();
            return from.Select(g => PlayerLoop.Match(g, parts, 0)).FirstOrDefault(g => g != null);
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject => Live(this).go;

        public Transform transform => gameObject.transform;

        public override string name
        {
            get { return go.name; }
            set { go.name = value; }
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public Component GetComponent(Type type) => gameObject.GetComponent(type);

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field in this stub: changing it never sends OnEnable or OnDisable as Unity's
        /// property does.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => PlayerLoop.StartCoroutine(this, routine);

        public void Invoke(string methodName, float time) => PlayerLoop.timers.Add((this, methodName, Time.now + time));
    }

    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> kids = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        public Quaternion localRotation { get; set; }

        /// <summary>
        /// World position is the parent chain's positions added up, ignoring parent rotation and
        /// scale, unlike Unity, which transforms the local point through them.
        /// </summary>
        public Vector3 position
        {
            get { return parentT is null ? localPosition : parentT.position + localPosition; }
            set { localPosition = parentT is null ? value : value - parentT.position; }
        }

        public Transform parent
        {
            get { return parentT; }
            set { SetParent(value); }
        }

        public int childCount => kids.Count;

        public Transform GetChild(int index) => kids[index];

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            Live(p);
            if (parentT is object)
            {
                parentT.kids.Remove(this);
            }
            else
            {
                PlayerLoop.roots.Remove(go);
            }
            parentT = p;
            if (p is object)
            {
                p.kids.Add(this);
            }
            else if (go.live)
            {
                PlayerLoop.roots.Add(go);
            }
            if (worldPositionStays)
            {
                position = world;
            }
            PlayerLoop.Wake(go);
        }

        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                t = t.kids.FirstOrDefault(k => k.name == part);
                if (t == null)
                {
                    return null;
                }
            }
            return t;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        public Vector2 anchoredPosition
        {
            // Maps straight onto local x and y with anchors and pivot ignored, whereas Unity
            // measures it from the anchor reference point.
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message)
        {
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double until;
        internal int frame;
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }
}
