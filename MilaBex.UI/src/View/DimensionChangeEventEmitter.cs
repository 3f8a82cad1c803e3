/*
 * Exposes the dimension-change notifications of the MilaBex component as a C# event. It keeps its
 * own RectTransformEvent and passes that same object to the component body during
 * AwakeInMainThread. Listeners attach to it through the event accessors and receive the
 * RectTransform that changed.
 */
using Mux.Markup;
using UnityEngine.Events;
using MilaBex.UI.Component;
using RectTransformEvent = MilaBex.UI.Component.DimensionChangeEventEmitter.RectTransformEvent;

namespace MilaBex.UI.View
{
    sealed class DimensionChangeEventEmitter : Behaviour<MilaBex.UI.Component.DimensionChangeEventEmitter>
    {
        protected override void AwakeInMainThread ()
        {
            base.AwakeInMainThread ();
            // The event object is handed over rather than copied, so listeners added before or
            // after awake are reached by the component.
            Body.OnDimensionChange = _onDimensionChange;
        }


        /// <summary>
        /// Add and remove forward straight to the UnityEvent, so one handler added twice is
        /// registered twice.
        /// </summary>
        public event UnityAction<UnityEngine.RectTransform> OnDimensionChange {
            add => _onDimensionChange.AddListener (value);
            remove => _onDimensionChange.RemoveListener (value);
        }
        private readonly RectTransformEvent _onDimensionChange = new RectTransformEvent ();
    }
}
