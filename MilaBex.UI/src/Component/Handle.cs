/*
 * Passes 3D pointer callbacks on to UnityEvents that carry only the pointer info. Enter, exit and
 * the three drag callbacks each invoke their own field if it is set. No constraint or other state
 * is kept between calls, and there is no pointer-up callback.
 */
using static MilaBex.UI.Component.EventSystem3D;
using UnityEngine;
using UnityEngine.Events;

namespace MilaBex.UI.Component
{
    /// <summary>
    /// Relays 3D pointer and drag events to UnityEvents without a constraint argument.
    /// </summary>
    public sealed class Handle : MonoBehaviour, IPointerDown3DHandler, IBeginDrag3DHandler, IDrag3DHandler,
        IEndDrag3DHandler, IPointerEnter3DHandler, IPointerExit3DHandler
    {
        /// <summary>
        /// A null field is skipped by the matching ?. call, so a handle with no listeners wired
        /// still takes the capture.
        /// </summary>
        public PointerEnter3DEvent PointerEnter3D;
        public PointerExit3DEvent PointerExit3D;
        public BeginDrag3DEvent BeginDrag3D;
        public Drag3DEvent Drag3D;
        public EndDrag3DEvent EndDrag3D;

        public void OnPointerDown3D(PointerInfo pointerInfo, out CaptureInfo captureInfo)
        {
            // Pointer down raises no event; it only claims the capture so that later drag events
            // arrive here.
            captureInfo = new CaptureInfo(true);
        }

        public void OnPointerEnter3D(PointerInfo pointerInfo)
        {
            PointerEnter3D?.Invoke(pointerInfo);
        }

        public void OnPointerExit3D(PointerInfo pointerInfo)
        {
            PointerExit3D?.Invoke(pointerInfo);
        }

        /// <summary>
        /// Begin, drag and end are passed through one for one. Any drag state, such as a start
        /// position, must be kept by the listeners.
        /// </summary>
        public void OnBeginDrag3D(PointerInfo pointerInfo)
        {
            BeginDrag3D?.Invoke(pointerInfo);
        }

        public void OnDrag3D(PointerInfo pointerInfo)
        {
            Drag3D?.Invoke(pointerInfo);
        }

        public void OnEndDrag3D(PointerInfo pointerInfo)
        {
            EndDrag3D?.Invoke(pointerInfo);
        }

        /// <summary>
        /// Parameterless subclasses of UnityEvent&lt;PointerInfo&gt;. Unlike the event types in
        /// GizmoEventEmitter, they carry no constraint.
        /// </summary>
        public sealed class PointerEnter3DEvent : UnityEvent<PointerInfo>
        {
        }


        public sealed class PointerExit3DEvent : UnityEvent<PointerInfo>
        {
        }


        public sealed class BeginDrag3DEvent : UnityEvent<PointerInfo>
        {
        }


        public sealed class Drag3DEvent : UnityEvent<PointerInfo>
        {
        }


        public sealed class EndDrag3DEvent : UnityEvent<PointerInfo>
        {
        }
    }
}
