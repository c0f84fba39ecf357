// Stand-in for the Unity engine (not the engine itself): the UI components and events that the
// game's scripts use, with only the members they call.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }

    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToArray()) call(arg0);
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Toggle : Component
    {
        private bool value = true;
        public readonly UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        // A new toggle is on; setting a different value fires onValueChanged with it.
        public bool isOn
        {
            get => value;
            set
            {
                if (this.value == value) return;
                this.value = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Button : Component
    {
        public readonly UnityEvent onClick = new UnityEvent();
    }

    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
    }

    public class ScrollRect : Component
    {
    }
}
