// Stand-in for the Unity engine (UnityEngine.UI, UnityEngine.Events): UI elements that keep their
// values, and a working UnityEvent for Button.onClick.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [Serializable]
    public class UnityEvent
    {
        internal List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
        public static Selectable selected { get; private set; }
        public void Select() { selected = this; }
    }

    public class Button : Selectable
    {
        [Serializable]
        public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Outline : Behaviour
    {
        /// <summary>
        /// Defaults to opaque black in this stub, while Unity's Outline starts at black with half
        /// alpha (0, 0, 0, 0.5).
        /// </summary>
        public Color effectColor = Color.black;
    }
}
