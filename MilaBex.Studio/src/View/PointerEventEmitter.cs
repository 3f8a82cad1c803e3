/*
 * Relays Unity pointer events (enter, exit, down, up and click) from a GameObject to C#
 * subscribers. The MonoBehaviour implements the EventSystem handler interfaces and invokes one
 * public UnityEvent field for each event. The wrapper owns five events and exposes each as a C#
 * event whose add and remove go to it. On awake it assigns them into the MonoBehaviour's fields,
 * so both hold the same objects.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Mux;
using Mux.Markup;

namespace MilaBex.Studio.View
{
	public sealed class VRoidStudioPointerEventEmitter : MonoBehaviour, 
		IPointerEnterHandler, 
		IPointerExitHandler, 
		IPointerDownHandler,
		IPointerUpHandler,
		IPointerClickHandler
	{
		/// <summary>
		/// These fields are public and can be replaced; each handler uses ?. so a null field is
		/// skipped.
		/// </summary>
		public PointerEventDataUnityEvent PointerEnterCallback = new PointerEventDataUnityEvent();
		public PointerEventDataUnityEvent PointerExitCallback = new PointerEventDataUnityEvent();
		public PointerEventDataUnityEvent PointerDownCallback = new PointerEventDataUnityEvent();
		public PointerEventDataUnityEvent PointerUpCallback = new PointerEventDataUnityEvent();
		public PointerEventDataUnityEvent PointerClickCallback = new PointerEventDataUnityEvent();

		public void OnPointerEnter(PointerEventData data)
		{
            PointerEnterCallback?.Invoke(data);
		}

		public void OnPointerExit(PointerEventData data)
		{
			PointerExitCallback?.Invoke(data);
		}

		public void OnPointerDown(PointerEventData data)
		{
			PointerDownCallback?.Invoke(data);
		}

		public void OnPointerUp(PointerEventData data)
		{
			PointerUpCallback?.Invoke(data);
		}

		public void OnPointerClick(PointerEventData data)
		{
			// The EventSystem sends click after the up event, and only when press and release land
			// on the same object.
			PointerClickCallback?.Invoke(data);
		}
	}

	sealed class PointerEventEmitter : Component<VRoidStudioPointerEventEmitter>
	{
		/// <summary>
		/// Created with the wrapper rather than at awake, so subscriptions made before awake are
		/// kept and become live once the fields are shared.
		/// </summary>
		readonly PointerEventDataUnityEvent _pointerEnterCallback = new PointerEventDataUnityEvent();
		readonly PointerEventDataUnityEvent _pointerExitCallback = new PointerEventDataUnityEvent();
		readonly PointerEventDataUnityEvent _pointerDownCallback = new PointerEventDataUnityEvent();
		readonly PointerEventDataUnityEvent _pointerUpCallback = new PointerEventDataUnityEvent();
		readonly PointerEventDataUnityEvent _pointerClickCallback = new PointerEventDataUnityEvent();

		public event UnityAction<PointerEventData> OnPointerEnter
		{
			add { _pointerEnterCallback.AddListener(value); }
			remove { _pointerEnterCallback.RemoveListener(value); }
		}

		public event UnityAction<PointerEventData> OnPointerExit
		{
			add { _pointerExitCallback.AddListener(value); }
			remove { _pointerExitCallback.RemoveListener(value); }
		}

		public event UnityAction<PointerEventData> OnPointerDown
		{
			add { _pointerDownCallback.AddListener(value); }
			remove { _pointerDownCallback.RemoveListener(value); }
		}

		public event UnityAction<PointerEventData> OnPointerUp
		{
			add { _pointerUpCallback.AddListener(value); }
			remove { _pointerUpCallback.RemoveListener(value); }
		}

		public event UnityAction<PointerEventData> OnPointerClick
		{
			add { _pointerClickCallback.AddListener(value); }
			remove { _pointerClickCallback.RemoveListener(value); }
		}

		protected override void AwakeInMainThread()
		{
			base.AwakeInMainThread();

			// Assignment replaces the MonoBehaviour's own initial events, so listeners added
			// directly to those before this point no longer fire.
			Body.PointerEnterCallback = _pointerEnterCallback;
			Body.PointerExitCallback = _pointerExitCallback;
			Body.PointerDownCallback = _pointerDownCallback;
			Body.PointerUpCallback = _pointerUpCallback;
			Body.PointerClickCallback = _pointerClickCallback;
		}
	}
}
