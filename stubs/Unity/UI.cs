// Stand-in for Unity's UI, UnityEvents and EventSystem types (Unity can't run here); no rendering or layout.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        internal List<PersistentCall> calls = new List<PersistentCall>();
        internal readonly List<Delegate> listeners = new List<Delegate>();

        public void RemoveAllListeners() => listeners.Clear();

        internal void Run(object[] args)
        {
            foreach (PersistentCall c in calls.ToList())
            {
                c.Run(args);
            }
        }

        internal UnityEventBase CopyFor(Dictionary<Object, Object> map)
        {
            UnityEventBase e = (UnityEventBase)Activator.CreateInstance(GetType(), true);
            e.calls = calls.Select(c => c.CopyFor(map)).ToList();
            return e;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => listeners.Add(call);

        public void RemoveListener(UnityAction call) => listeners.Remove(call);

        public void Invoke()
        {
            Run(new object[0]);
            foreach (UnityAction a in listeners.ToList())
            {
                a();
            }
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => listeners.Add(call);

        public void RemoveListener(UnityAction<T0> call) => listeners.Remove(call);

        public void Invoke(T0 arg0)
        {
            Run(new object[] { arg0 });
            foreach (UnityAction<T0> a in listeners.ToList())
            {
                a(arg0);
            }
        }
    }

    internal class PersistentCall
    {
        internal string type, method, arg;
        internal GameObject owner, root;

        internal PersistentCall CopyFor(Dictionary<Object, Object> map)
        {
            PersistentCall c = (PersistentCall)MemberwiseClone();
            c.owner = map.TryGetValue(owner, out Object o) ? (GameObject)o : owner;
            c.root = map.TryGetValue(root, out Object r) ? (GameObject)r : root;
            return c;
        }

        internal void Run(object[] args)
        {
            if (type == "GameObject")
            {
                if (method == "Destroy")
                {
                    Object.Destroy(root);
                }
                else if (method == "SetActive")
                {
                    root.SetActive(bool.Parse(arg));
                }
                return;
            }
            Type t = Assets.FindType(type);
            Component target = null;
            // Unity binds a persistent call to a serialized target object. This stub instead looks
            // for the named type on the owner and its parents, then anywhere in the scene.
            for (Transform p = owner.transform; target == null && p is object; p = p.parentT)
            {
                target = p.GetComponent(t);
            }
            target = target ?? (Component)Object.FindObjectOfType(t);
            int argc = arg != null || args.Length > 0 ? 1 : 0;
            MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(x => x.Name == method && x.GetParameters().Length <= 1)
                .OrderBy(x => x.GetParameters().Length == argc ? 0 : 1).FirstOrDefault();
            if (target == null || m == null)
            {
                Debug.LogWarning("no target for " + type + "." + method);
                return;
            }
            ParameterInfo[] ps = m.GetParameters();
            object[] a = ps.Length == 0 ? new object[0] : new[] { arg != null ? Assets.Convert(arg, ps[0].ParameterType, null) : args.FirstOrDefault() };
            PlayerLoop.Call(m, target, a);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
    }

    public interface IEventSystemHandler
    {
    }

    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public interface IMoveHandler : IEventSystemHandler
    {
        void OnMove(AxisEventData eventData);
    }

    public enum EventTriggerType { PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick, Drag, Drop, Scroll, UpdateSelected, Select, Deselect, Move, InitializePotentialDrag, BeginDrag, EndDrag, Submit, Cancel }

    public class BaseInput
    {
        public virtual Vector2 mousePosition => Input.mousePosition;
    }

    public class BaseInputModule
    {
        public BaseInput input { get; } = new BaseInput();
    }

    public class BaseEventData
    {
        public BaseInputModule currentInputModule { get; } = new BaseInputModule();
    }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position { get; set; }

        public Vector2 pressPosition { get; set; }
    }

    public class AxisEventData : BaseEventData
    {
    }

    /// <summary>
    /// Unity's EventTrigger receives pointer and drag events itself and calls matching entries.
    /// This stub implements no handler interfaces and calls nothing.
    /// </summary>
    public class EventTrigger : MonoBehaviour
    {
        public class TriggerEvent : UnityEvent<BaseEventData>
        {
        }

        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers = new List<Entry>();
    }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        private float fill = 1;

        public float fillAmount
        {
            get { return fill; }
            set { fill = Math.Clamp(value, 0, 1); }
        }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        public ToggleEvent onValueChanged = new ToggleEvent();
        private bool on;

        public bool isOn
        {
            get { return on; }
            set
            {
                if (on != value)
                {
                    on = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }

    public class ScrollRect : UIBehaviour
    {
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        public bool vertical = true;
        /// <summary>
        /// A plain field in this stub: setting it moves no content, unlike Unity's ScrollRect,
        /// where it scrolls.
        /// </summary>
        public Vector2 normalizedPosition;
        public ScrollRectEvent onValueChanged = new ScrollRectEvent();
    }

    public class VerticalLayoutGroup : UIBehaviour
    {
    }
}
