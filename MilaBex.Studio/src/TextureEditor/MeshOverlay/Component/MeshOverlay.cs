/*
 * Receives 3D pointer callbacks from the custom event system and re-raises each one, except
 * pointer down, through a matching UnityEvent field that other components can subscribe to.
 * Pointer down raises nothing and only reports capture.
 */
using UnityEngine;
using static MilaBex.UI.Component.EventSystem3D;

namespace MilaBex.Studio.TextureEditor.MeshOverlay.Component
{
	internal sealed class MeshOverlay : MonoBehaviour, IPointerDown3DHandler, IPointerClick3DHandler, IPointerEnter3DHandler, IPointerExit3DHandler,
		IBeginDrag3DHandler, IDrag3DHandler, IEndDrag3DHandler, IPointerHover3DHandler {
		
		/// <summary>
		/// Each event is its own concrete subclass of UnityEvent&lt;PointerInfo&gt;, giving one
		/// distinct type per pointer callback.
		/// </summary>
		internal sealed class PointerClick3DEvent : UnityEngine.Events.UnityEvent<PointerInfo> { }
		internal sealed class BeginDrag3DEvent : UnityEngine.Events.UnityEvent<PointerInfo> { }
		internal sealed class Drag3DEvent : UnityEngine.Events.UnityEvent<PointerInfo> { }
		internal sealed class EndDrag3DEvent : UnityEngine.Events.UnityEvent<PointerInfo> { }
		internal sealed class PointerEnter3DEvent : UnityEngine.Events.UnityEvent<PointerInfo> { }
		internal sealed class PointerExit3DEvent : UnityEngine.Events.UnityEvent<PointerInfo> { }
		internal sealed class PointerHover3DEvent : UnityEngine.Events.UnityEvent<PointerInfo> { }
		
		public PointerClick3DEvent PointerClick3D;
		public BeginDrag3DEvent BeginDrag3D;
		public Drag3DEvent Drag3D;
		public EndDrag3DEvent EndDrag3D;
		public PointerEnter3DEvent PointerEnter3D;
		public PointerExit3DEvent PointerExit3D;
		public PointerHover3DEvent PointerHover3D;
		
		/// <summary>
		/// Passes true to CaptureInfo on every press, whatever the pointer info, and raises no
		/// event.
		/// </summary>
		public void OnPointerDown3D(PointerInfo pointerInfo, out CaptureInfo captureInfo) {
			captureInfo = new CaptureInfo(true);
		}
		
		public void OnPointerClick3D(PointerInfo pointerInfo) {
			// The null-conditional call means an unassigned event field silently drops the
			// callback; the other handlers follow the same pattern.
			PointerClick3D?.Invoke(pointerInfo);
		}
		
		public void OnPointerEnter3D(PointerInfo pointerInfo) {
			PointerEnter3D?.Invoke(pointerInfo);
		}
		
		public void OnPointerExit3D(PointerInfo pointerInfo) {
			PointerExit3D?.Invoke(pointerInfo);
		}

		public void OnBeginDrag3D(PointerInfo pointerInfo) {
			BeginDrag3D?.Invoke(pointerInfo);
		}
		
		public void OnDrag3D(PointerInfo pointerInfo) {
			Drag3D?.Invoke(pointerInfo);
		}
		
		public void OnEndDrag3D(PointerInfo pointerInfo) {
			EndDrag3D?.Invoke(pointerInfo);
		}
		
		public void OnPointerHover3D(PointerInfo pointerInfo) {
			PointerHover3D?.Invoke(pointerInfo);
		}
	}
}
