// Stands in for Mux's markup nodes: Xamarin.Forms elements that build and drive engine objects.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://mux.jp/mux", "Mux.Markup")]
[assembly: XmlnsDefinition("", "Xamarin.Forms.Xaml", AssemblyName = "Xamarin.Forms.Xaml")]
[assembly: XmlnsDefinition("", "Xamarin.Forms", AssemblyName = "Xamarin.Forms.Core")]

namespace Mux.Markup
{
    public abstract class Node : Element
    {
        private static readonly System.Reflection.MethodInfo s_attachTo =
            typeof(BindableObject).Assembly.GetType("Xamarin.Forms.IAttachedObject").GetMethod("AttachTo");
        private static readonly System.Reflection.MethodInfo s_detachFrom =
            typeof(BindableObject).Assembly.GetType("Xamarin.Forms.IAttachedObject").GetMethod("DetachFrom");

        public BindingBase this[BindableProperty property] { set => SetBinding(property, value); }

        /// <summary>As a visual element's: each trigger is attached to this node while it is in the list.</summary>
        public IList<TriggerBase> Triggers { get; }

        protected Node()
        {
            var triggers = new System.Collections.ObjectModel.ObservableCollection<TriggerBase>();
            triggers.CollectionChanged += (sender, e) =>
            {
                foreach (var trigger in e.OldItems ?? Array.Empty<object>()) s_detachFrom.Invoke(trigger, new object[] { this });
                foreach (var trigger in e.NewItems ?? Array.Empty<object>()) s_attachTo.Invoke(trigger, new object[] { this });
            };
            Triggers = triggers;
        }
        /// <summary>Builds this node's engine objects on the given GameObject, then awakes them.</summary>
        public void AddTo(GameObject gameObject)
        {
            Forms.Context.Send(state =>
            {
                AddToInMainThread(gameObject);
                AwakeInMainThread();
                // The engine object keeps the markup tree, and its bindings, alive as long as it lives.
                (gameObject.GetComponent<NodeHolder>() ?? gameObject.AddComponent<NodeHolder>()).Nodes.Add(this);
            }, null);
        }

        /// <summary>Destroys the engine objects that this node made, after the given seconds.</summary>
        public void Destroy(float t = 0f)
        {
            if (t <= 0f) Forms.Context.Send(state => DestroyMuxInMainThread(), null);
            else System.Threading.Tasks.Task.Delay(TimeSpan.FromSeconds(t))
                .ContinueWith(task => Forms.Context.Post(state => DestroyMuxInMainThread(), null));
        }

        protected abstract void AddToInMainThread(GameObject gameObject);

        protected virtual void AwakeInMainThread() { }

        protected virtual void DestroyMuxInMainThread() { }

        // The object that this node made its own (a transform's), if any.
        internal virtual UnityEngine.Transform OwnTransform => null;

        internal void AddToInMainThreadInternal(GameObject gameObject) => AddToInMainThread(gameObject);
        internal void AwakeInMainThreadInternal() => AwakeInMainThread();
        internal void DestroyMuxInMainThreadInternal() => DestroyMuxInMainThread();
    }

    internal sealed class NodeHolder : MonoBehaviour
    {
        internal readonly List<Node> Nodes = new List<Node>();
    }

    public abstract class Component<T> : Node where T : UnityEngine.Component
    {
        private static readonly List<KeyValuePair<BindableProperty, Action<T, object>>> s_bodyProperties =
            new List<KeyValuePair<BindableProperty, Action<T, object>>>();

        public static readonly BindableProperty BodyProperty =
            BindableProperty.Create(nameof(Body), typeof(T), typeof(Component<T>), null, BindingMode.OneWayToSource);

        public T Body
        {
            get => (T)GetValue(BodyProperty);
            protected set => SetValue(BodyProperty, value);
        }

        /// <summary>
        /// A bindable property whose value is written into the body through the delegate, at once if
        /// the body exists, and when the body is made otherwise.
        /// </summary>
        public static BindableProperty CreateBindableBodyProperty<TValue>(
            string propertyName,
            Type declaringType,
            Action<T, TValue> bodyChangedDelegate,
            TValue defaultValue = default,
            BindingMode defaultBindingMode = BindingMode.OneWay,
            BindableProperty.ValidateValueDelegate validateValue = null)
        {
            var property = BindableProperty.Create(propertyName, typeof(TValue), declaringType, defaultValue,
                defaultBindingMode, validateValue,
                (sender, oldValue, newValue) =>
                {
                    var body = ((Component<T>)sender).Body;
                    if (body != null)
                        Forms.Context.Send(state => bodyChangedDelegate(body, (TValue)newValue), null);
                });
            lock (s_bodyProperties)
                s_bodyProperties.Add(new KeyValuePair<BindableProperty, Action<T, object>>(
                    property, (body, value) => bodyChangedDelegate(body, (TValue)value)));
            return property;
        }

        /// <summary>The body is the component of type T on the GameObject, added if it has none.</summary>
        protected override void AddToInMainThread(GameObject gameObject)
        {
            var body = gameObject.GetComponent<T>();
            if (body == null) body = gameObject.AddComponent<T>();
            SetBodyInMainThread(body);
        }

        protected void SetBodyInMainThread(T body)
        {
            Body = body;
            KeyValuePair<BindableProperty, Action<T, object>>[] properties;
            lock (s_bodyProperties) properties = s_bodyProperties.ToArray();
            // Defaults first, then the values set or bound, so that a set value (IsActive false) is not undone by
            // the default of another property over the same engine state (IsVisible true).
            foreach (var isSet in new[] { false, true })
                foreach (var pair in properties)
                    if (pair.Key.DeclaringType.IsInstanceOfType(this) && IsSet(pair.Key) == isSet)
                        pair.Value(body, GetValue(pair.Key));
        }

        protected override void DestroyMuxInMainThread()
        {
            var body = Body;
            Body = null;
            if (body != null && !(body is UnityEngine.Transform)) UnityEngine.Object.Destroy(body);
        }

        /// <summary>A value that, once given a body, changes how that body behaves.</summary>
        public abstract class Modifier : BindableObject
        {
            public T Body { get; private set; }

            public void InitializeBody(T body)
            {
                Body = body;
                InitializeBodyInMainThread();
            }

            protected abstract void InitializeBodyInMainThread();
        }
    }

    public abstract class Behaviour<T> : Component<T> where T : UnityEngine.Behaviour
    {
        public static readonly BindableProperty EnabledProperty = CreateBindableBodyProperty<bool>(
            nameof(Enabled), typeof(Behaviour<T>), (body, value) => body.enabled = value, true);

        public bool Enabled
        {
            get => (bool)GetValue(EnabledProperty);
            set => SetValue(EnabledProperty, value);
        }
    }
}
