/*
 * Publishes a RectTransform's size as a bindable Size property and as a C# event.
 * AwakeInMainThread gives the underlying component an event object owned by this wrapper and
 * subscribes OnRectTransformSizeChange to it. That handler copies Body.Size into Size each time
 * the event fires. DestroyMuxInMainThread drops the subscription before base teardown runs.
 */
using Mux.Markup;
using UnityEngine;
using UnityEngine.Events;
using MilaBex.UI.Component;
using Xamarin.Forms;

namespace MilaBex.UI.View
{
    public sealed class RectTransformSizeObserver : Behaviour<MilaBex.UI.Component.RectTransformSizeObserver>
    {
        /// <summary>
        /// Forwards each new value to the component's FilterNegativeSize through the setter lambda;
        /// defaults to true.
        /// </summary>
        public static readonly BindableProperty FilterNegativeSizeProperty = CreateBindableBodyProperty<bool>(nameof(FilterNegativeSize), typeof(RectTransformSizeObserver), (sender,
                                                                                                                   value) => sender.FilterNegativeSize = value, true, BindingMode.OneWay);

        /// <summary>
        /// The key stays private so only this class can write Size. Readers see Vector2.one until
        /// the first size change arrives.
        /// </summary>
        private static readonly BindablePropertyKey s_sizePropertyKey = BindableProperty.CreateReadOnly("Size", typeof(Vector2), typeof(RectTransformSizeObserver), Vector2.one);

        public static readonly BindableProperty SizeProperty = s_sizePropertyKey.BindableProperty;

        private readonly MilaBex.UI.Component.RectTransformSizeObserver.RectTransformSizeChangeEvent _rectTransformSizeChange = new MilaBex.UI.Component.RectTransformSizeObserver.RectTransformSizeChangeEvent();

        public bool FilterNegativeSize
        {
            get => (bool) GetValue(FilterNegativeSizeProperty);
            set => SetValue(FilterNegativeSizeProperty, value);
        }

        public Vector2 Size => (Vector2) GetValue(SizeProperty);

        public event UnityAction RectTransformSizeChange
        {
            add => _rectTransformSizeChange.AddListener(value);
            remove => _rectTransformSizeChange.RemoveListener(value);
        }

        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();

            Body.RectTransformSizeChange = _rectTransformSizeChange;
            RectTransformSizeChange      += OnRectTransformSizeChange;
        }

        protected override void DestroyMuxInMainThread()
        {
            RectTransformSizeChange -= OnRectTransformSizeChange;

            base.DestroyMuxInMainThread();
        }

        private void OnRectTransformSizeChange()
        {
            // Guards against the event arriving when the wrapper has no component, in which case
            // Size keeps its last value.
            if (Body == null)
            {
                return;
            }

            SetValue(s_sizePropertyKey, Body.Size);
        }
    }
}
