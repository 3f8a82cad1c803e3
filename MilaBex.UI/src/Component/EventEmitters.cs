/*
 * Small Unity components that turn engine callbacks into serializable UnityEvent fields: a rect
 * size change, the three drag phases, selection changes, and a per-frame shortcut tick. Each
 * callback method just invokes its field. The null checks mean a field cleared to null is skipped
 * rather than throwing.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace MilaBex.UI.Component
{
    /// <summary>
    /// Raises OnDimensionChange with its RectTransform whenever the rect's size changes.
    /// </summary>
    public sealed class DimensionChangeEventEmitter : UIBehaviour
    {
        /// <summary>
        /// A concrete non-generic subclass, since Unity serializes UnityEvent fields only through
        /// such subclasses.
        /// </summary>
        [Serializable]
        public sealed class RectTransformEvent : UnityEvent<RectTransform>
        {
        }

        public RectTransformEvent OnDimensionChange = new RectTransformEvent();

        protected override void OnRectTransformDimensionsChange()
        {
            // The cast yields null when the object has a plain Transform, and listeners then
            // receive null.
            OnDimensionChange?.Invoke(transform as RectTransform);
        }
    }

    /// <summary>
    /// Passes begin, move and end of a drag to its callback fields.
    /// </summary>
    public sealed class DragEventEmitter : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        /// <summary>
        /// Reuses the pointer event type from PointerEventEmitter, so the same listener signature
        /// fits both components.
        /// </summary>
        public PointerEventEmitter.PointerEventDataUnityEvent BeginDragCallback = new PointerEventEmitter.PointerEventDataUnityEvent();
        public PointerEventEmitter.PointerEventDataUnityEvent DragCallback = new PointerEventEmitter.PointerEventDataUnityEvent();
        public PointerEventEmitter.PointerEventDataUnityEvent EndDragCallback = new PointerEventEmitter.PointerEventDataUnityEvent();

        public void OnBeginDrag(PointerEventData data) => BeginDragCallback?.Invoke(data);

        public void OnDrag(PointerEventData data) => DragCallback?.Invoke(data);

        public void OnEndDrag(PointerEventData data) => EndDragCallback?.Invoke(data);
    }

    /// <summary>
    /// Passes select, update-while-selected and deselect to its callback fields.
    /// </summary>
    public sealed class SelectEventEmitter : MonoBehaviour, ISelectHandler, IUpdateSelectedHandler, IDeselectHandler
    {
        [Serializable]
        public sealed class BaseEventDataUnityEvent : UnityEvent<BaseEventData>
        {
        }

        public BaseEventDataUnityEvent SelectCallback = new BaseEventDataUnityEvent();
        public BaseEventDataUnityEvent UpdateSelectedCallback = new BaseEventDataUnityEvent();
        public BaseEventDataUnityEvent DeselectCallback = new BaseEventDataUnityEvent();

        public void OnSelect(BaseEventData eventData) => SelectCallback?.Invoke(eventData);

        /// <summary>
        /// Called by the event system on each update while this object stays selected.
        /// </summary>
        public void OnUpdateSelected(BaseEventData eventData) => UpdateSelectedCallback?.Invoke(eventData);

        public void OnDeselect(BaseEventData eventData) => DeselectCallback?.Invoke(eventData);
    }

    /// <summary>
    /// Asks its listener to handle the keyboard shortcuts once every frame.
    /// </summary>
    public sealed class ShortcutEventEmitter : MonoBehaviour
    {
        [Serializable]
        public sealed class HandleShortcutEvent : UnityEvent
        {
        }

        public HandleShortcutEvent handleShortcutCallback = new HandleShortcutEvent();

        /// <summary>
        /// Unity calls Update once per frame while the component is enabled, so shortcuts are
        /// handled only then.
        /// </summary>
        private void Update()
        {
            handleShortcutCallback?.Invoke();
        }
    }
}
