/*
 * Exposes select, update-selected and deselect as C# events over a Mux component wrapper. Three
 * UnityEvents owned by the wrapper are handed to the component in AwakeInMainThread. The events
 * only add or remove listeners on those instances.
 */
using Mux.Markup;
using UnityEngine.Events;
using MilaBex.UI.Component;

namespace MilaBex.UI.View
{
    public sealed class SelectEventEmitter : Component<MilaBex.UI.Component.SelectEventEmitter>
    {
        private readonly MilaBex.UI.Component.SelectEventEmitter.BaseEventDataUnityEvent _selectCallback         = new MilaBex.UI.Component.SelectEventEmitter.BaseEventDataUnityEvent();
        private readonly MilaBex.UI.Component.SelectEventEmitter.BaseEventDataUnityEvent _updateSelectedCallback = new MilaBex.UI.Component.SelectEventEmitter.BaseEventDataUnityEvent();
        private readonly MilaBex.UI.Component.SelectEventEmitter.BaseEventDataUnityEvent _deselectCallback       = new MilaBex.UI.Component.SelectEventEmitter.BaseEventDataUnityEvent();

        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();
            // Body receives the same objects that subscribers attach to, so handlers added before
            // this point still receive calls made through them.
            Body.SelectCallback         = _selectCallback;
            Body.UpdateSelectedCallback = _updateSelectedCallback;
            Body.DeselectCallback       = _deselectCallback;
        }

        public event UnityAction<UnityEngine.EventSystems.BaseEventData> OnSelect
        {
            add => _selectCallback.AddListener(value);
            remove => _selectCallback.RemoveListener(value);
        }

        public event UnityAction<UnityEngine.EventSystems.BaseEventData> OnUpdateSelected
        {
            add => _updateSelectedCallback.AddListener(value);
            remove => _updateSelectedCallback.RemoveListener(value);
        }

        public event UnityAction<UnityEngine.EventSystems.BaseEventData> OnDeselect
        {
            add => _deselectCallback.AddListener(value);
            remove => _deselectCallback.RemoveListener(value);
        }
    }
}
