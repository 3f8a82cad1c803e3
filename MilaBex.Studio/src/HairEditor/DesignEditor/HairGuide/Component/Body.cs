/*
 * Exposes a Unity component's 3D pointer callbacks as UnityEvents. Every pointer-down is answered
 * with a CaptureInfo built from true. Click, begin-drag, drag and end-drag notifications pass
 * unchanged to whatever listeners the four event fields hold.
 */
using UnityEngine;
using UnityEngine.Events;
using static MilaBex.UI.Component.EventSystem3D;
namespace MilaBex.Studio.HairEditor.DesignEditor.HairGuide.Component
{
	internal sealed class Body : MonoBehaviour, IPointerDown3DHandler, IPointerClick3DHandler, IBeginDrag3DHandler, IDrag3DHandler, IEndDrag3DHandler
	{
		/// <summary>
		/// Empty subclasses give each UnityEvent&lt;PointerInfo&gt; its own concrete type.
		/// </summary>
		internal sealed class PointerClick3DEvent : UnityEvent<PointerInfo>
		{
		}

		internal sealed class BeginDrag3DEvent : UnityEvent<PointerInfo>
		{
		}

		internal sealed class Drag3DEvent : UnityEvent<PointerInfo>
		{
		}

		internal sealed class EndDrag3DEvent : UnityEvent<PointerInfo>
		{
		}

		[HideInInspector]
		public Body.PointerClick3DEvent PointerClick3D = default;
		[HideInInspector]
		public Body.BeginDrag3DEvent BeginDrag3D = default;
		[HideInInspector]
		public Body.Drag3DEvent Drag3D = default;
		[HideInInspector]
		public Body.EndDrag3DEvent EndDrag3D = default;
		public void OnPointerDown3D(PointerInfo pointerInfo, out CaptureInfo captureInfo)
		{
			// Every press gets the same answer, whatever the pointer or its position.
			captureInfo = new CaptureInfo(true);
			return;
		}
		public void OnPointerClick3D(PointerInfo pointerInfo)
		{
			// The null-conditional call skips the event while its field still holds the default
			// null.
			this.PointerClick3D?.Invoke(pointerInfo);
			return;
		}
		public void OnBeginDrag3D(PointerInfo pointerInfo)
		{
			this.BeginDrag3D?.Invoke(pointerInfo);
			return;
		}
		public void OnDrag3D(PointerInfo pointerInfo)
		{
			this.Drag3D?.Invoke(pointerInfo);
			return;
		}
		public void OnEndDrag3D(PointerInfo pointerInfo)
		{
			this.EndDrag3D?.Invoke(pointerInfo);
			return;
		}
	}
}
