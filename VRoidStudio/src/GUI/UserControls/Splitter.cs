using System;
using UnityEngine;
using UnityEngine.EventSystems;
using Mux.Markup;

namespace VRoidStudio.GUI.UserControls
{
    /// <summary>
    /// An invisible bar that takes pointer drags and reports where a drag begins and each move,
    /// so its owner can resize the panels beside it.
    /// </summary>
    internal sealed class Splitter : Mux.Markup.RectTransform
    {
        public event Action<BaseEventData> BeginDrag;
        public event Action<BaseEventData> Drag;

        public Splitter()
        {
            var begin = new EventTriggerEntry { EventID = EventTriggerType.BeginDrag };
            begin.Triggered += data => BeginDrag?.Invoke(data);
            var drag = new EventTriggerEntry { EventID = EventTriggerType.Drag };
            drag.Triggered += data => Drag?.Invoke(data);
            var trigger = new Mux.Markup.EventTrigger();
            trigger.Entries.Add(begin);
            trigger.Entries.Add(drag);
            // A clear image makes the bar a raycast target without drawing anything.
            Add(new Mux.Markup.Image { Color = Color.clear });
            Add(trigger);
        }
    }
}
