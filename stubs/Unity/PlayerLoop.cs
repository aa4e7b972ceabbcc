// Stand-in for Unity's player loop and EventSystem (Unity can't run here): the host drives frames, taps, drags, touches and keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, string method, double due)> timers = new List<(MonoBehaviour, string, double)>();
        private static readonly List<Object> doomed = new List<Object>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static string pendingScene, activeScene;
        internal static AsyncOperation pendingLoad;

        public static readonly List<Exception> Errors = new List<Exception>();

        public static void Start(string scene)
        {
            foreach (GameObject g in roots.ToList())
            {
                Kill(g);
            }
            roots.Clear();
            coroutines.Clear();
            timers.Clear();
            doomed.Clear();
            Errors.Clear();
            DG.Tweening.DOTween.tweens.Clear();
            Assets.loaded.Clear();
            pendingScene = null;
            pendingLoad = null;
            Input.next = Input.now = new Touch[0];
            Input.nextKey = Input.key = KeyCode.None;
            Time.now = Time.deltaTime = Time.frameCount = 0;
            Load(scene);
        }

        /// <summary>
        /// Only Awake, Start, Update and OnDestroy are ever sent; Unity messages such as OnEnable,
        /// FixedUpdate and LateUpdate never run in this loop.
        /// </summary>
        public static void Step(float seconds = 1 / 30f)
        {
            Time.deltaTime = seconds;
            Time.now += seconds;
            Time.frameCount++;
            Input.now = Input.next;
            Input.next = new Touch[0];
            Input.key = Input.nextKey;
            Input.nextKey = KeyCode.None;
            for (int pass = 0; pass < 10; pass++)
            {
                List<MonoBehaviour> due = Behaviours().Where(b => !b.started && b.enabled).ToList();
                if (due.Count == 0)
                {
                    break;
                }
                foreach (MonoBehaviour b in due.Where(b => !b.started && b.enabled && Alive(b)))
                {
                    b.started = true;
                    if (Send(b, "Start") is IEnumerator e)
                    {
                        StartCoroutine(b, e);
                    }
                }
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started && b.enabled && Alive(b)))
            {
                Send(b, "Update");
            }
            foreach (Coroutine c in coroutines.ToList().Where(coroutines.Contains))
            {
                if (!Alive(c.owner) || (Time.frameCount > c.frame && Time.now >= c.until - 1e-6 && !Resume(c)))
                {
                    coroutines.Remove(c);
                }
            }
            foreach ((MonoBehaviour owner, string method, double due) t in timers.Where(t => Time.now >= t.due - 1e-6).ToList())
            {
                timers.Remove(t);
                if (t.owner)
                {
                    Send(t.owner, t.method);
                }
            }
            while (doomed.Count > 0)
            {
                Object o = doomed[0];
                doomed.RemoveAt(0);
                Kill(o);
            }
            if (pendingScene != null)
            {
                string s = pendingScene;
                pendingScene = null;
                foreach (GameObject g in roots.Where(g => !g.keep).ToList())
                {
                    Kill(g);
                }
                Guard(() => Load(s));
            }
            Input.now = new Touch[0];
            Input.key = KeyCode.None;
        }

        /// <summary>
        /// Acts on the given object only, with no raycast and no bubbling to parents, and
        /// IPointerClickHandler implementations are not called, unlike Unity's EventSystem, which
        /// sends the click to the nearest handler up the hierarchy.
        /// </summary>
        public static void Tap(GameObject go, Vector2? point = null)
        {
            Input.mousePosition = point ?? new Vector2(Screen.width / 2f, Screen.height / 2f);
            foreach (Toggle t in go.GetComponents<Toggle>().Where(t => t.enabled && t.interactable))
            {
                Guard(() => t.isOn = !t.isOn);
            }
            foreach (Button b in go.GetComponents<Button>().Where(b => b.enabled && b.interactable))
            {
                Guard(() => b.onClick.Invoke());
            }
            foreach (EventTrigger.Entry e in go.GetComponents<EventTrigger>().SelectMany(t => t.triggers).Where(e => e.eventID == EventTriggerType.PointerClick).ToList())
            {
                Guard(() => e.callback.Invoke(new BaseEventData()));
            }
        }

        /// <summary>
        /// Unlike Unity, there is no drag threshold and no movement across frames: begin, a single
        /// drag and end all fire at once with the same event data.
        /// </summary>
        public static void Drag(GameObject go, Vector2 from, Vector2 to)
        {
            while (go != null && !go.comps.Any(c => c is IBeginDragHandler || c is IDragHandler || c is IEndDragHandler))
            {
                go = go.transform.parentT?.go;
            }
            if (go == null)
            {
                return;
            }
            Input.mousePosition = to;
            PointerEventData d = new PointerEventData { pressPosition = from, position = to };
            foreach (IBeginDragHandler h in go.GetComponents<IBeginDragHandler>())
            {
                Guard(() => h.OnBeginDrag(d));
            }
            foreach (IDragHandler h in go.GetComponents<IDragHandler>())
            {
                Guard(() => h.OnDrag(d));
            }
            foreach (IEndDragHandler h in go.GetComponents<IEndDragHandler>())
            {
                Guard(() => h.OnEndDrag(d));
            }
        }

        public static void Touch(float x, TouchPhase phase) => Input.next = new[] { new Touch { position = new Vector2(x, Screen.height / 2f), phase = phase } };

        public static void Key(KeyCode key) => Input.nextKey = key;

        public static string Dump()
        {
            StringBuilder sb = new StringBuilder();
            foreach (GameObject r in roots.ToList())
            {
                Dump(r, "", sb);
            }
            return sb.ToString();
        }

        private static void Dump(GameObject g, string prefix, StringBuilder sb)
        {
            if (!g.active || g.name.StartsWith("["))
            {
                return;
            }
            string path = prefix + g.name;
            sb.Append(path);
            foreach (Component c in g.comps)
            {
                if (c is Text t)
                {
                    sb.Append(" text=\"").Append(t.text?.Replace("\n", "\\n")).Append('"');
                }
                if (c is Image i)
                {
                    sb.Append(" fill=").Append(i.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
                }
                if (c is Toggle o)
                {
                    sb.Append(" isOn=").Append(o.isOn ? "true" : "false");
                }
            }
            sb.Append('\n');
            foreach (Transform k in g.transform.kids)
            {
                Dump(k.go, path + "/", sb);
            }
        }

        public static GameObject Find(string path)
        {
            string[] parts = path.Split('/');
            return roots.ToList().Select(r => Match(r, parts, 0)).FirstOrDefault(g => g != null);
        }

        internal static GameObject Match(GameObject g, string[] parts, int i)
        {
            if (!g.active || g.name != parts[i])
            {
                return null;
            }
            return i == parts.Length - 1 ? g : g.transform.kids.Select(k => Match(k.go, parts, i + 1)).FirstOrDefault(m => m != null);
        }

        internal static List<GameObject> All()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject r in roots.ToList())
            {
                Add(r, list);
            }
            return list;
        }

        private static void Add(GameObject g, List<GameObject> list)
        {
            if (g.active)
            {
                list.Add(g);
                foreach (Transform k in g.transform.kids)
                {
                    Add(k.go, list);
                }
            }
        }

        private static List<MonoBehaviour> Behaviours() => All().SelectMany(g => g.comps.OfType<MonoBehaviour>()).Where(b => b.awoken).ToList();

        private static bool Alive(MonoBehaviour b) => b && b.go.live && b.go.activeInHierarchy;

        private static void Load(string scene)
        {
            List<GameObject> made = Assets.Build(Path.Combine(Assets.Root, "Scenes", scene + ".scene"));
            activeScene = scene;
            foreach (GameObject g in made)
            {
                MakeLive(g);
            }
            if (pendingLoad != null)
            {
                pendingLoad.isDone = true;
                pendingLoad = null;
            }
        }

        internal static void MakeLive(GameObject g)
        {
            SetLive(g);
            if (g.transform.parentT is null)
            {
                roots.Add(g);
            }
            Wake(g);
        }

        private static void SetLive(GameObject g)
        {
            g.live = true;
            foreach (Transform k in g.transform.kids)
            {
                SetLive(k.go);
            }
        }

        internal static void Wake(GameObject g)
        {
            if (!g.live || g.dead || !g.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour b in g.comps.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            foreach (Transform k in g.transform.kids.ToList())
            {
                Wake(k.go);
            }
        }

        internal static void Doom(Object o)
        {
            if (!(o is null) && !doomed.Contains(o))
            {
                doomed.Add(o);
            }
        }

        private static void Kill(Object o)
        {
            if (o is null || o.dead)
            {
                return;
            }
            if (o is GameObject g)
            {
                foreach (Transform k in g.transform.kids.ToList())
                {
                    Kill(k.go);
                }
                foreach (MonoBehaviour b in g.comps.OfType<MonoBehaviour>().Where(b => b.awoken).ToList())
                {
                    Send(b, "OnDestroy");
                }
                if (g.transform.parentT is object)
                {
                    g.transform.parentT.kids.Remove(g.transform);
                }
                roots.Remove(g);
                g.comps.ForEach(c => c.dead = true);
            }
            else if (o is Component c && !(o is Transform))
            {
                if (c is MonoBehaviour b && b.awoken)
                {
                    Send(b, "OnDestroy");
                }
                c.go.comps.Remove(c);
            }
            o.dead = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            if (Resume(c))
            {
                coroutines.Add(c);
            }
            return c;
        }

        private static bool Resume(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext())
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Report(e);
                return false;
            }
            c.frame = Time.frameCount;
            // Only WaitForSeconds delays here; any other yielded value, including a Coroutine or
            // AsyncOperation, waits one frame, whereas Unity waits for those to finish.
            c.until = c.routine.Current is WaitForSeconds w ? Time.now + w.seconds : 0;
            return true;
        }

        private static object Send(MonoBehaviour b, string message)
        {
            Type type = b.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo m))
            {
                for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == message && x.GetParameters().Length == 0);
                }
                messages[(type, message)] = m;
            }
            return m == null ? null : Call(m, b, new object[0]);
        }

        internal static object Call(MethodInfo m, object target, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
                return null;
            }
        }

        private static void Guard(Action a)
        {
            try
            {
                a();
            }
            catch (Exception e)
            {
                Report(e);
            }
        }

        internal static void Report(Exception e)
        {
            Errors.Add(e);
            Debug.LogError(e);
        }
    }
}
