/*
 * Exposes pointer enter, exit, down, up and click as C# events on a Mux component wrapper. Each
 * event is backed by a UnityEvent that the wrapper creates along with itself, and
 * AwakeInMainThread hands those same instances to the underlying component's callback properties.
 * Adding or removing a handler only changes the listener list of the owned UnityEvent. Handlers
 * can therefore be attached before or after Awake and still receive whatever the component raises
 * through those callbacks.
 */
using Mux.Markup;
using UnityEngine.Events;
using MilaBex.UI.Component;

namespace MilaBex.UI.View
{
    public sealed class PointerEventEmitter : Component<MilaBex.UI.Component.PointerEventEmitter>
    {
        /// <summary>
        /// Created with the wrapper rather than in Awake, so listeners added early are kept. These
        /// five objects are the only link between subscribers and the component.
        /// </summary>
        private readonly MilaBex.UI.Component.PointerEventEmitter.PointerEventDataUnityEvent _pointerEnterCallback = new MilaBex.UI.Component.PointerEventEmitter.PointerEventDataUnityEvent();
        private readonly MilaBex.UI.Component.PointerEventEmitter.PointerEventDataUnityEvent _pointerExitCallback  = new MilaBex.UI.Component.PointerEventEmitter.PointerEventDataUnityEvent();
        private readonly MilaBex.UI.Component.PointerEventEmitter.PointerEventDataUnityEvent _pointerDownCallback  = new MilaBex.UI.Component.PointerEventEmitter.PointerEventDataUnityEvent();
        private readonly MilaBex.UI.Component.PointerEventEmitter.PointerEventDataUnityEvent _pointerUpCallback    = new MilaBex.UI.Component.PointerEventEmitter.PointerEventDataUnityEvent();
        private readonly MilaBex.UI.Component.PointerEventEmitter.PointerEventDataUnityEvent _pointerClickCallback = new MilaBex.UI.Component.PointerEventEmitter.PointerEventDataUnityEvent();

        /// <summary>
        /// Assigns each owned UnityEvent to Body. Without this step the component holds no
        /// reference to the listeners added through the events below.
        /// </summary>
        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();
            Body.PointerEnterCallback = _pointerEnterCallback;
            Body.PointerExitCallback  = _pointerExitCallback;
            Body.PointerDownCallback  = _pointerDownCallback;
            Body.PointerUpCallback    = _pointerUpCallback;
            Body.PointerClickCallback = _pointerClickCallback;
        }

        public event UnityAction<UnityEngine.EventSystems.PointerEventData> OnPointerEnter
        {
            add => _pointerEnterCallback.AddListener(value);
            remove => _pointerEnterCallback.RemoveListener(value);
        }

        public event UnityAction<UnityEngine.EventSystems.PointerEventData> OnPointerExit
        {
            add => _pointerExitCallback.AddListener(value);
            remove => _pointerExitCallback.RemoveListener(value);
        }

        public event UnityAction<UnityEngine.EventSystems.PointerEventData> OnPointerDown
        {
            add => _pointerDownCallback.AddListener(value);
            remove => _pointerDownCallback.RemoveListener(value);
        }

        public event UnityAction<UnityEngine.EventSystems.PointerEventData> OnPointerUp
        {
            add => _pointerUpCallback.AddListener(value);
            remove => _pointerUpCallback.RemoveListener(value);
        }

        public event UnityAction<UnityEngine.EventSystems.PointerEventData> OnPointerClick
        {
            add => _pointerClickCallback.AddListener(value);
            remove => _pointerClickCallback.RemoveListener(value);
        }
    }
}
