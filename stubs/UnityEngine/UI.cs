// Plain stand-in for the Unity engine: the UI controls and their events. Nothing is drawn; a
// control keeps its value and calls its listeners when the value changes.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>A listener's exception is printed and the others still run.</summary>
    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction listener in listeners.ToArray())
            {
                try
                {
                    listener();
                }
                catch (System.Exception e)
                {
                    Engine.Report(e);
                }
            }
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> listener in listeners.ToArray())
            {
                try
                {
                    listener(arg0);
                }
                catch (System.Exception e)
                {
                    Engine.Report(e);
                }
            }
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Slider : Selectable
    {
        float current;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        public float value
        {
            get { return current; }
            set
            {
                if (current != value)
                {
                    current = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }

    public class Toggle : Selectable
    {
        bool on = true;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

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
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Holds nothing that the scripts call: it is here so that their
    /// `using UnityEngine.SceneManagement;` resolves. Scenes load through Application.
    /// </summary>
    public static class SceneManager
    {
    }
}
