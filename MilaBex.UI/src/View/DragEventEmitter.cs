/*
 * Exposes the begin-drag, drag and end-drag callbacks of the MilaBex drag component as three C#
 * events. Each event is backed by a PointerEventDataUnityEvent field of this view. During
 * AwakeInMainThread each field is assigned to the matching callback slot on the component body.
 * After that the component raises them with the PointerEventData it is given. Subscribing through
 * the events only edits the listener lists, so the order of subscription and awake does not
 * matter.
 */
using Mux.Markup;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using static MilaBex.UI.Component.PointerEventEmitter;

namespace MilaBex.UI.View
{
    public class DragEventEmitter : Component<MilaBex.UI.Component.DragEventEmitter>
    {
        #region Events
        public event UnityAction<PointerEventData> OnBeginDrag {
            add => _beginDragCallback.AddListener (value);
            remove => _beginDragCallback.RemoveListener (value);
        }

        public event UnityAction<PointerEventData> OnDrag {
            add => _dragCallback.AddListener (value);
            remove => _dragCallback.RemoveListener (value);
        }

        public event UnityAction<PointerEventData> OnEndDrag {
            add => _endDragCallback.AddListener (value);
            remove => _endDragCallback.RemoveListener (value);
        }
        #endregion // Events


        #region MonoBehaviour
        protected override void AwakeInMainThread ()
        {
            base.AwakeInMainThread ();
            // The three assignments pair each field with its matching callback slot on the body,
            // so swapping any two would route drag phases to the wrong listeners.
            Body.BeginDragCallback = _beginDragCallback;
            Body.DragCallback = _dragCallback;
            Body.EndDragCallback = _endDragCallback;
        }
        #endregion // MonoBehaviour


        #region Fields
        /// <summary>
        /// Readonly and created with the view, so the instance given to Body stays the one that the
        /// events add listeners to.
        /// </summary>
        private readonly PointerEventDataUnityEvent _beginDragCallback = new PointerEventDataUnityEvent ();
        private readonly PointerEventDataUnityEvent _dragCallback = new PointerEventDataUnityEvent ();
        private readonly PointerEventDataUnityEvent _endDragCallback = new PointerEventDataUnityEvent ();
        #endregion // Fields
    }
}
