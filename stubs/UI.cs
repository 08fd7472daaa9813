// A plain stand-in for Unity's UI, not the real one: a text that logs its changes and a button that
// the host can click.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        string value = "";

        public string text
        {
            get => value;
            set
            {
                if (value != this.value) Host.Emit(Host.Path(gameObject) + ": " + value);
                this.value = value;
            }
        }
    }

    public class Button : Component
    {
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            Action listeners;

            public void AddListener(Action call) => listeners += call;

            /// <summary>A click.</summary>
            public void Invoke() => listeners?.Invoke();
        }
    }
}
