// Stand-in for Unity's UI components and events. They only hold their values: nothing is drawn,
// and a tap is a call of the Button's onClick.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public abstract class UnityEventBase
    {
    }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                Runner.Guard(() => call());
            }
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Behaviour
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.black;
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
        public bool raycastTarget { get; set; } = true;
    }

    public class InputField : Behaviour
    {
        bool focused;

        public string text { get; set; } = "";

        public bool isFocused
        {
            get { return focused && enabled; }
        }

        public Image image
        {
            get { return GetComponent<Image>(); }
        }

        public void ActivateInputField()
        {
            focused = true;
        }
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class Toggle : Behaviour
    {
        public bool isOn { get; set; }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1;
    }

    public class Canvas : Behaviour
    {
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Placeholder for the namespace that TIME.cs names; nothing in it is called.
    /// </summary>
    public class EventSystem : MonoBehaviour
    {
    }
}
