/*
 * Forwards each 3D pointer callback it receives to the UnityEvent of the same name, with the
 * gizmo's constraint as the first argument and the pointer info as the second. The handler
 * interface methods are the only entry points. Each one reads Constraint at the moment of the call
 * and invokes its event only when that field is set. Pointer down is the only callback that also
 * answers the event system, through its capture result. Nothing else is stored between calls.
 */
using static MilaBex.UI.Component.EventSystem3D;
using UnityEngine;
using UnityEngine.Events;
using MilaBex.UI.View;

namespace MilaBex.UI.Component
{
    /// <summary>
    ///     GUI のイベント処理．<br />
    ///     GameObjectに付与すると，GameObjectが操作された時にイベントに対応したUnityEventを実行する
    /// </summary>
    public sealed class GizmoEventEmitter : MonoBehaviour, IPointerDown3DHandler, IPointerUp3DHandler,
        IBeginDrag3DHandler, IDrag3DHandler, IEndDrag3DHandler, IPointerEnter3DHandler, IPointerExit3DHandler
    {
        /// <summary>
        /// Passed with every event, so a single listener can tell which constraint the gizmo
        /// applies.
        /// </summary>
        [SerializeField] private GizmoConstraint _constraint;

        /// <summary>
        /// An event left null is skipped by the ?. call in its handler, so an unwired callback
        /// raises no error and does nothing.
        /// </summary>
        public PointerDown3DEvent OnPointerDown3DEvent;
        public PointerUp3DEvent OnPointerUp3DEvent;
        public BeginDrag3DEvent OnBeginDrag3DEvent;
        public Drag3DEvent OnDrag3DEvent;
        public EndDrag3DEvent OnEndDrag3DEvent;
        public PointerEnter3DEvent OnPointerEnter3DEvent;
        public PointerExit3DEvent OnPointerExit3DEvent;

        /// <summary>
        /// A change to Constraint takes effect from the next callback, because every handler reads
        /// it afresh and none caches it.
        /// </summary>
        public GizmoConstraint Constraint
        {
            get => _constraint;
            set => _constraint = value;
        }

        public void OnPointerDown3D(PointerInfo pointerInfo, out CaptureInfo captureInfo)
        {
            // Capturing with propagation on lets drag events keep reaching this object after the
            // pointer goes down on it.
            captureInfo = new CaptureInfo(true);
            // Listeners run after the capture is set. They receive Constraint first and then the
            // pointer info, in the order of the UnityEvent's type arguments.
            OnPointerDown3DEvent?.Invoke(Constraint, pointerInfo);
        }

        public void OnPointerUp3D(PointerInfo pointerInfo)
        {
            OnPointerUp3DEvent?.Invoke(Constraint, pointerInfo);
        }

        public void OnBeginDrag3D(PointerInfo pointerInfo)
        {
            OnBeginDrag3DEvent?.Invoke(Constraint, pointerInfo);
        }

        public void OnDrag3D(PointerInfo pointerInfo)
        {
            OnDrag3DEvent?.Invoke(Constraint, pointerInfo);
        }

        public void OnEndDrag3D(PointerInfo pointerInfo)
        {
            OnEndDrag3DEvent?.Invoke(Constraint, pointerInfo);
        }

        public void OnPointerEnter3D(PointerInfo pointerInfo)
        {
            OnPointerEnter3DEvent?.Invoke(Constraint, pointerInfo);
        }

        public void OnPointerExit3D(PointerInfo pointerInfo)
        {
            OnPointerExit3DEvent?.Invoke(Constraint, pointerInfo);
        }

        /// <summary>
        /// Event types are subclassed without type arguments so they can be used as UnityEvent
        /// fields.
        /// </summary>
        public sealed class PointerDown3DEvent : UnityEvent<GizmoConstraint, PointerInfo>
        {
        }

        /// <summary>
        /// These subclasses differ only in their names. The distinct types keep each field tied to
        /// its own callback.
        /// </summary>
        public sealed class PointerUp3DEvent : UnityEvent<GizmoConstraint, PointerInfo>
        {
        }

        public sealed class Drag3DEvent : UnityEvent<GizmoConstraint, PointerInfo>
        {
        }

        public sealed class BeginDrag3DEvent : UnityEvent<GizmoConstraint, PointerInfo>
        {
        }

        public sealed class EndDrag3DEvent : UnityEvent<GizmoConstraint, PointerInfo>
        {
        }

        public sealed class PointerEnter3DEvent : UnityEvent<GizmoConstraint, PointerInfo>
        {
        }

        public sealed class PointerExit3DEvent : UnityEvent<GizmoConstraint, PointerInfo>
        {
        }
    }
}
