/*
 * Relays Unity drag events from a GameObject to C# event subscribers. The MonoBehaviour receives
 * begin, drag and end callbacks from the EventSystem and invokes one UnityEvent field for each
 * phase. The wrapping component owns three events of its own and exposes them as C# events. On
 * awake it assigns them into the MonoBehaviour's fields, so both sides hold the same event
 * objects, and listeners added through the wrapper before or after awake all fire.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Mux;
using Mux.Markup;

namespace MilaBex.Studio.View
{
	sealed class VRoidStudioDragEventEmitter : MonoBehaviour, 
		IBeginDragHandler, 
		IDragHandler, 
		IEndDragHandler
	{
		/// <summary>
		/// These fields are public and can be replaced; the ?. in each handler skips a field that
		/// was set to null.
		/// </summary>
		public PointerEventDataUnityEvent BeginDragCallback = new PointerEventDataUnityEvent();
		public PointerEventDataUnityEvent DragCallback = new PointerEventDataUnityEvent();
		public PointerEventDataUnityEvent EndDragCallback = new PointerEventDataUnityEvent();

        public void OnBeginDrag(PointerEventData data)
		{
            BeginDragCallback?.Invoke(data);
		}

		public void OnDrag(PointerEventData data)
		{
			DragCallback?.Invoke(data);
		}

		public void OnEndDrag(PointerEventData data)
		{
			EndDragCallback?.Invoke(data);
		}
	}

	sealed class DragEventEmitter : Component<VRoidStudioDragEventEmitter>
	{
		readonly PointerEventDataUnityEvent _beginDragCallback = new PointerEventDataUnityEvent();
		readonly PointerEventDataUnityEvent _dragCallback = new PointerEventDataUnityEvent();
		readonly PointerEventDataUnityEvent _endDragCallback = new PointerEventDataUnityEvent();

		public event UnityAction<PointerEventData> OnBeginDrag
		{
			add { _beginDragCallback.AddListener(value); }
			remove { _beginDragCallback.RemoveListener(value); }
		}

		public event UnityAction<PointerEventData> OnDrag
		{
			add { _dragCallback.AddListener(value); }
			remove { _dragCallback.RemoveListener(value); }
		}

		public event UnityAction<PointerEventData> OnEndDrag
		{
			add { _endDragCallback.AddListener(value); }
			remove { _endDragCallback.RemoveListener(value); }
		}

        protected override void AwakeInMainThread()
        {
			base.AwakeInMainThread();

			Body.BeginDragCallback = _beginDragCallback;
			Body.DragCallback = _dragCallback;
			Body.EndDragCallback = _endDragCallback;
		}
    }
}
