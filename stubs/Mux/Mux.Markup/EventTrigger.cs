// Stands in for Mux's EventTrigger markup: handlers called for the events that the engine's EventTrigger reports.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Xamarin.Forms;

namespace Mux.Markup
{
    /// <summary>One event of an EventTrigger and the handlers that it calls.</summary>
    public class EventTriggerEntry : BindableObject
    {
        public static readonly BindableProperty EventIDProperty = BindableProperty.Create(
            nameof(EventID), typeof(EventTriggerType), typeof(EventTriggerEntry), EventTriggerType.PointerClick);

        public EventTriggerType EventID { get => (EventTriggerType)GetValue(EventIDProperty); set => SetValue(EventIDProperty, value); }

        public event Action<BaseEventData> Callback;
        public event Action<BaseEventData> Triggered;

        internal void Raise(BaseEventData data)
        {
            Callback?.Invoke(data);
            Triggered?.Invoke(data);
        }
    }

    /// <summary>Calls its entries' handlers, and PointerClick's, when the body reports their events.</summary>
    [ContentProperty(nameof(Entries))]
    public class EventTrigger : Behaviour<UnityEngine.EventSystems.EventTrigger>
    {
        public IList<EventTriggerEntry> Entries { get; } = new List<EventTriggerEntry>();

        public event Action<BaseEventData> PointerClick;

        protected override void AddToInMainThread(GameObject gameObject)
        {
            base.AddToInMainThread(gameObject);
            foreach (var entry in Entries) Listen(entry.EventID, entry.Raise);
            Listen(EventTriggerType.PointerClick, data => PointerClick?.Invoke(data));
        }

        private void Listen(EventTriggerType type, Action<BaseEventData> handler)
        {
            var triggerEntry = new UnityEngine.EventSystems.EventTrigger.Entry { eventID = type };
            triggerEntry.callback.AddListener(data => handler(data));
            Body.triggers.Add(triggerEntry);
        }
    }
}
