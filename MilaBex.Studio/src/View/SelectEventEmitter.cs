/*
 * Relays Unity selection events from a GameObject to C# subscribers in the same way as the pointer
 * and drag relays. The MonoBehaviour invokes one public BaseEventData UnityEvent for each event.
 * The wrapper exposes its own three events as C# events and shares them with the MonoBehaviour on
 * awake.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Mux;
using Mux.Markup;

namespace MilaBex.Studio.View
{
	public sealed class VRoidStudioSelectEventEmitter : MonoBehaviour,
		ISelectHandler,
		IUpdateSelectedHandler,
		IDeselectHandler
	{
		public BaseEventDataUnityEvent SelectCallback = new BaseEventDataUnityEvent();
		public BaseEventDataUnityEvent UpdateSelectedCallback = new BaseEventDataUnityEvent();
		public BaseEventDataUnityEvent DeselectCallback = new BaseEventDataUnityEvent();

		public void OnSelect(BaseEventData data)
		{
			SelectCallback?.Invoke(data);
		}

		public void OnUpdateSelected(BaseEventData data)
		{
			// The EventSystem sends this every frame to the currently selected object, so
			// listeners here run once per frame while it stays selected.
			UpdateSelectedCallback?.Invoke(data);
		}

		public void OnDeselect(BaseEventData data)
		{
			DeselectCallback?.Invoke(data);
		}
	}

	public sealed class SelectEventEmitter : Component<VRoidStudioSelectEventEmitter>
	{
		readonly BaseEventDataUnityEvent _selectCallback = new BaseEventDataUnityEvent();
        readonly BaseEventDataUnityEvent _updateSelectedCallback = new BaseEventDataUnityEvent();
		readonly BaseEventDataUnityEvent _deselectCallback = new BaseEventDataUnityEvent();

		public event UnityAction<BaseEventData> OnSelect
		{
			add { _selectCallback.AddListener(value); }
			remove { _selectCallback.RemoveListener(value); }
		}

		public event UnityAction<BaseEventData> OnUpdateSelected
        {
			add { _updateSelectedCallback.AddListener(value); }
			remove { _updateSelectedCallback.RemoveListener(value); }
		}

		public event UnityAction<BaseEventData> OnDeselect
        {
			add { _deselectCallback.AddListener(value); }
			remove { _deselectCallback.RemoveListener(value); }
		}

		protected override void AwakeInMainThread()
		{
			base.AwakeInMainThread();

			// Replacing the fields means that listeners added directly to the MonoBehaviour's
			// original events stop firing.
			Body.SelectCallback = _selectCallback;
			Body.UpdateSelectedCallback = _updateSelectedCallback;
			Body.DeselectCallback = _deselectCallback;
		}
	}
}
