/*
 * Connects a 3D gizmo event component to a listener object held only by weak reference, and tracks
 * whether the pointer is hovering. On awake it passes Constraint to the component, gives it fresh
 * UnityEvent instances for seven pointer and drag events and attaches a cached handler to each.
 * Each handler looks up the listener through WeakGizmoEventListener and forwards the constraint
 * and pointer info, dropping the event when no listener is set or it has been collected.
 * DestroyMuxInMainThread detaches the same handler instances before the base teardown.
 */
using System;
using Mux.Markup;
using UnityEngine;
using UnityEngine.Events;
using static MilaBex.UI.Component.EventSystem3D;
using Xamarin.Forms;


namespace MilaBex.UI.View
{
    public sealed class GizmoEventEmitter : Behaviour<Component.GizmoEventEmitter>
    {
        /// <summary>
        /// Defaults to Unconstrained; the lambda writes the value into the component's Constraint,
        /// and AwakeInMainThread also copies the current value onto Body.
        /// </summary>
        public static readonly BindableProperty ConstraintProperty = CreateBindableBodyProperty(
            nameof(Constraint), typeof(GizmoEventEmitter),
            (sender, value) => sender.Constraint = value, GizmoConstraint.Unconstrained);
        public GizmoConstraint Constraint
        {
            get { return (GizmoConstraint) GetValue(ConstraintProperty); }
            set { SetValue(ConstraintProperty, value); }
        }

        /// <summary>
        /// Holds the listener through a WeakReference so this emitter does not keep it alive; with
        /// null here, every event is ignored apart from the hover flag update.
        /// </summary>
        public static readonly BindableProperty WeakGizmoEventListenerProperty = BindableProperty.Create(
            nameof(WeakGizmoEventListener), typeof(WeakReference<IGizmoEventListener>), typeof(GizmoEventEmitter), null);
        public WeakReference<IGizmoEventListener> WeakGizmoEventListener
        {
            get { return (WeakReference<IGizmoEventListener>) GetValue(WeakGizmoEventListenerProperty); }
            set { SetValue(WeakGizmoEventListenerProperty, value); }
        }

        /// <summary>
        /// Handler delegates created once in AwakeInMainThread and kept so the identical instances
        /// can be passed to RemoveListener during teardown.
        /// </summary>
        private UnityAction<GizmoConstraint, PointerInfo> _onPointerDown3dListener;
        private UnityAction<GizmoConstraint, PointerInfo> _onPointerUp3dListener;
        private UnityAction<GizmoConstraint, PointerInfo> _onBeginDrag3dListener;
        private UnityAction<GizmoConstraint, PointerInfo> _onDrag3dListener;
        private UnityAction<GizmoConstraint, PointerInfo> _onEndDrag3dListener;

        private UnityAction<GizmoConstraint, PointerInfo> _onPointerEnter3dListener;
        private UnityAction<GizmoConstraint, PointerInfo> _onPointerExit3dListener;

        /// <summary>
        /// The key is private, so only this class can change IsMouseHovering; other code sees the
        /// public read-only property and can bind to it.
        /// </summary>
        private static readonly BindablePropertyKey s_IsMouseHoveringPropertyKey = BindableProperty.CreateReadOnly(
            "IsMouseHovering", typeof(bool), typeof(GizmoEventEmitter), false);
        public static readonly BindableProperty IsMouseHoveringProperty = s_IsMouseHoveringPropertyKey.BindableProperty;
        public bool IsMouseHovering
        {
            get { return (bool) GetValue(IsMouseHoveringProperty); }
        }

        
        /// <summary>
        /// Runs the base awake first, then configures Body and wires the handlers.
        /// </summary>
        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();

            Body.Constraint = Constraint;
            
            _onPointerDown3dListener = OnPointerDown3D;
            _onPointerUp3dListener = OnPointerUp3D;
            _onBeginDrag3dListener = OnBeginDrag3D;
            _onDrag3dListener = OnDrag3D;
            _onEndDrag3dListener = OnEndDrag3D;
            _onPointerEnter3dListener = OnPointerEnter3D;
            _onPointerExit3dListener = OnPointerExit3D;
            
            // Each event field on Body gets a new instance before its handler is added, so
            // listeners on any earlier instance of that field are no longer reached through it.
            Body.OnPointerDown3DEvent = new Component.GizmoEventEmitter.PointerDown3DEvent();
            Body.OnPointerDown3DEvent.AddListener(_onPointerDown3dListener);
            Body.OnPointerUp3DEvent = new Component.GizmoEventEmitter.PointerUp3DEvent();
            Body.OnPointerUp3DEvent.AddListener(_onPointerUp3dListener);
            Body.OnBeginDrag3DEvent = new Component.GizmoEventEmitter.BeginDrag3DEvent();
            Body.OnBeginDrag3DEvent.AddListener(_onBeginDrag3dListener);
            Body.OnDrag3DEvent = new Component.GizmoEventEmitter.Drag3DEvent();
            Body.OnDrag3DEvent.AddListener(_onDrag3dListener);
            Body.OnEndDrag3DEvent = new Component.GizmoEventEmitter.EndDrag3DEvent();
            Body.OnEndDrag3DEvent.AddListener(_onEndDrag3dListener);
            Body.OnPointerEnter3DEvent = new Component.GizmoEventEmitter.PointerEnter3DEvent();
            Body.OnPointerEnter3DEvent.AddListener(_onPointerEnter3dListener);
            Body.OnPointerExit3DEvent = new Component.GizmoEventEmitter.PointerExit3DEvent();
            Body.OnPointerExit3DEvent.AddListener(_onPointerExit3dListener);
        }
        /// <summary>
        /// Each removal checks that Body and the event field are not null; the cached delegate is
        /// cleared in either case, and the base teardown runs last.
        /// </summary>
        protected override void DestroyMuxInMainThread()
        {
            if (Body != null && Body.OnPointerDown3DEvent != null)
            {
                Body.OnPointerDown3DEvent.RemoveListener(_onPointerDown3dListener);
            }
            _onPointerDown3dListener = null;
            if (Body != null && Body.OnPointerUp3DEvent != null)
            {
                Body.OnPointerUp3DEvent.RemoveListener(_onPointerUp3dListener);
            }
            _onPointerUp3dListener = null;
            if (Body != null && Body.OnBeginDrag3DEvent != null)
            {
                Body.OnBeginDrag3DEvent.RemoveListener(_onBeginDrag3dListener);
            }
            _onBeginDrag3dListener = null;
            if (Body != null && Body.OnDrag3DEvent != null)
            {
                Body.OnDrag3DEvent.RemoveListener(_onDrag3dListener);
            }
            _onDrag3dListener = null;
            if (Body != null && Body.OnEndDrag3DEvent != null)
            {
                Body.OnEndDrag3DEvent.RemoveListener(_onEndDrag3dListener);
            }
            _onEndDrag3dListener = null;
            if (Body != null && Body.OnPointerEnter3DEvent != null)
            {
                Body.OnPointerEnter3DEvent.RemoveListener(_onPointerEnter3dListener);
            }
            _onPointerEnter3dListener = null;
            if (Body != null && Body.OnPointerExit3DEvent != null)
            {
                Body.OnPointerExit3DEvent.RemoveListener(_onPointerExit3dListener);
            }
            _onPointerExit3dListener = null;
            
            base.DestroyMuxInMainThread();
        }

        /// <summary>
        /// Dropped silently when no WeakReference is set or its target has been collected;
        /// otherwise forwarded unchanged. The up, begin-drag, drag and end-drag handlers below
        /// follow the same pattern.
        /// </summary>
        private void OnPointerDown3D(GizmoConstraint constraint, PointerInfo pointerInfo)
        {
            if (WeakGizmoEventListener == null)
            {
                return;
            }
            if (!WeakGizmoEventListener.TryGetTarget(out IGizmoEventListener listener))
            {
                return;
            }
            listener.OnPointerDown3D(constraint, pointerInfo);
        }
        private void OnPointerUp3D(GizmoConstraint constraint, PointerInfo pointerInfo)
        {
            if (WeakGizmoEventListener == null)
            {
                return;
            }
            if (!WeakGizmoEventListener.TryGetTarget(out IGizmoEventListener listener))
            {
                return;
            }
            listener.OnPointerUp3D(constraint, pointerInfo);
        }

        private void OnBeginDrag3D(GizmoConstraint constraint, PointerInfo pointerInfo)
        {
            if (WeakGizmoEventListener == null)
            {
                return;
            }
            if (!WeakGizmoEventListener.TryGetTarget(out IGizmoEventListener listener))
            {
                return;
            }
            listener.OnBeginDrag3D(constraint, pointerInfo);
        }

        private void OnDrag3D(GizmoConstraint constraint, PointerInfo pointerInfo)
        {
            if (WeakGizmoEventListener == null)
            {
                return;
            }
            if (!WeakGizmoEventListener.TryGetTarget(out IGizmoEventListener listener))
            {
                return;
            }
            listener.OnDrag3D(constraint, pointerInfo);
        }

        private void OnEndDrag3D(GizmoConstraint constraint, PointerInfo pointerInfo)
        {
            if (WeakGizmoEventListener == null)
            {
                return;
            }
            if (!WeakGizmoEventListener.TryGetTarget(out IGizmoEventListener listener))
            {
                return;
            }
            listener.OnEndDrag3D(constraint, pointerInfo);
        }
        /// <summary>
        /// Sets IsMouseHovering before looking for a listener, so the flag follows the pointer even
        /// when no listener is attached or it has been collected.
        /// </summary>
        private void OnPointerEnter3D(GizmoConstraint constraint, PointerInfo pointerInfo)
        {
            SetValue(s_IsMouseHoveringPropertyKey, true);
            if (WeakGizmoEventListener == null)
            {
                return;
            }
            if (!WeakGizmoEventListener.TryGetTarget(out IGizmoEventListener listener))
            {
                return;
            }
            listener.OnPointerEnter3D(constraint, pointerInfo);
        }

        /// <summary>
        /// Clears IsMouseHovering first, then forwards to the listener's OnPointerLeave3D, so the
        /// component's exit event arrives at the listener's leave method.
        /// </summary>
        private void OnPointerExit3D(GizmoConstraint constraint, PointerInfo pointerInfo)
        {
            SetValue(s_IsMouseHoveringPropertyKey, false);
            if (WeakGizmoEventListener == null)
            {
                return;
            }
            if (!WeakGizmoEventListener.TryGetTarget(out IGizmoEventListener listener))
            {
                return;
            }
            listener.OnPointerLeave3D(constraint, pointerInfo);
        }
    }
}
