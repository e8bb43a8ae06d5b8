// Stand-in for the Unity engine: uGUI (UnityEngine.UI), event system and UnityEvent, without rendering or layout.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        List<Delegate> calls = new List<Delegate>();

        public void RemoveAllListeners()
        {
            calls.Clear();
        }

        protected void Add(Delegate call)
        {
            calls.Add(call);
        }

        protected void Remove(Delegate call)
        {
            calls.Remove(call);
        }

        protected Delegate[] Calls
        {
            get { return calls.ToArray(); }
        }

        internal UnityEventBase Copy(Dictionary<Object, Object> map)
        {
            var copy = (UnityEventBase)MemberwiseClone();
            copy.calls = calls.ConvertAll(d => d.Target is Object o && map.TryGetValue(o, out var n) ? Delegate.CreateDelegate(d.GetType(), n, d.Method) : d);
            return copy;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            Remove(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in Calls)
            {
                call();
            }
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            Add(call);
        }

        public void RemoveListener(UnityAction<T0> call)
        {
            Remove(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in Calls)
            {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
    }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }

        public GameObject currentSelectedGameObject { get; private set; }

        protected virtual void Awake()
        {
            current = this;
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            currentSelectedGameObject = selected;
        }
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem)
        {
        }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }
    }
}

namespace UnityEngine.UI
{
    public struct ColorBlock
    {
        public Color normalColor, highlightedColor, pressedColor;
        public float colorMultiplier, fadeDuration;
    }

    public abstract class Graphic : UIBehaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Image : Graphic
    {
    }

    public class RawImage : Graphic
    {
        public Texture texture { get; set; }
    }

    public class ScrollRect : UIBehaviour
    {
        public Vector2 normalizedPosition { get; set; }
    }

    public class Selectable : UIBehaviour
    {
        public static List<Selectable> allSelectables { get; } = new List<Selectable>();

        public bool interactable { get; set; } = true;

        public ColorBlock colors { get; set; }

        protected virtual void OnEnable()
        {
            allSelectables.Add(this);
        }

        protected virtual void OnDisable()
        {
            allSelectables.Remove(this);
        }

        Selectable Neighbour(int step)
        {
            int i = allSelectables.IndexOf(this);
            return i < 0 || i + step < 0 || i + step >= allSelectables.Count ? null : allSelectables[i + step];
        }

        public Selectable FindSelectableOnLeft()
        {
            return Neighbour(-1);
        }

        public Selectable FindSelectableOnRight()
        {
            return Neighbour(1);
        }

        public Selectable FindSelectableOnUp()
        {
            return Neighbour(-1);
        }

        public Selectable FindSelectableOnDown()
        {
            return Neighbour(1);
        }

        public void Select()
        {
            if (EventSystem.current != null)
            {
                EventSystem.current.SetSelectedGameObject(gameObject);
            }
        }
    }

    public class Button : Selectable
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent : UnityEvent
        {
        }
    }

    public class Toggle : Selectable
    {
        bool value;

        public ToggleEvent onValueChanged = new ToggleEvent();

        public bool isOn
        {
            get { return value; }
            set
            {
                if (this.value != value)
                {
                    this.value = value;
                    onValueChanged.Invoke(value);
                }
            }
        }

        public class ToggleEvent : UnityEvent<bool>
        {
        }
    }

    public class InputField : Selectable
    {
        public string text { get; set; } = "";

        public SubmitEvent onEndEdit = new SubmitEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            Select();
        }

        public class SubmitEvent : UnityEvent<string>
        {
        }
    }
}
