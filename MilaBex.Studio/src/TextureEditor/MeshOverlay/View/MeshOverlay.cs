/*
 * Exposes the pointer events of a 3D mesh-overlay component as ordinary C# events for code outside
 * the markup tree. Seven event objects are created with the view, so listeners can be added or
 * removed at any time, including before the component wakes up. Each public event's add and remove
 * accessors only forward to AddListener and RemoveListener on its own event object. When the view
 * wakes on the main thread, it hands those same seven objects to Body. From then on, whatever Body
 * invokes on them reaches every listener registered through these events.
 */
using Mux.Markup;
using UnityEngine;
using UnityEngine.Events;
using MilaBex.Studio.TextureEditor.MeshOverlay.Component;
using MilaBex.Studio.TextureEditor.MeshOverlay.ViewModel;
using static MilaBex.UI.Component.EventSystem3D;

namespace MilaBex.Studio.TextureEditor.MeshOverlay.View
{
    internal sealed class MeshOverlay : Component<MilaBex.Studio.TextureEditor.MeshOverlay.Component.MeshOverlay>
    {
        /// <summary>
        /// Created once with the view and never replaced, so listeners added through PointerClick3D
        /// stay attached for the view's whole life.
        /// </summary>
        private readonly MilaBex.Studio.TextureEditor.MeshOverlay.Component.MeshOverlay.PointerClick3DEvent
            _pointerClick3D =
                new MilaBex.Studio.TextureEditor.MeshOverlay.Component.MeshOverlay.PointerClick3DEvent();

        private readonly MilaBex.Studio.TextureEditor.MeshOverlay.Component.MeshOverlay.BeginDrag3DEvent
            _beginDrag3D =
                new MilaBex.Studio.TextureEditor.MeshOverlay.Component.MeshOverlay.BeginDrag3DEvent();

        private readonly MilaBex.Studio.TextureEditor.MeshOverlay.Component.MeshOverlay.Drag3DEvent _drag3D =
            new MilaBex.Studio.TextureEditor.MeshOverlay.Component.MeshOverlay.Drag3DEvent();

        private readonly MilaBex.Studio.TextureEditor.MeshOverlay.Component.MeshOverlay.EndDrag3DEvent
            _endDrag3D =
                new MilaBex.Studio.TextureEditor.MeshOverlay.Component.MeshOverlay.EndDrag3DEvent();

        private readonly MilaBex.Studio.TextureEditor.MeshOverlay.Component.MeshOverlay.PointerEnter3DEvent
            _pointerEnter3D =
                new MilaBex.Studio.TextureEditor.MeshOverlay.Component.MeshOverlay.PointerEnter3DEvent();

        private readonly MilaBex.Studio.TextureEditor.MeshOverlay.Component.MeshOverlay.PointerExit3DEvent
            _pointerExit3D = new MilaBex.Studio.TextureEditor.MeshOverlay.Component.MeshOverlay.PointerExit3DEvent();

        private readonly MilaBex.Studio.TextureEditor.MeshOverlay.Component.MeshOverlay.PointerHover3DEvent
            _pointerHover3D =
                new MilaBex.Studio.TextureEditor.MeshOverlay.Component.MeshOverlay.PointerHover3DEvent();

        /// <summary>
        /// No listener storage of its own: adding or removing a handler changes only the listener
        /// list of _pointerClick3D, and removing a handler that was never added goes straight to
        /// RemoveListener.
        /// </summary>
        public event UnityAction<PointerInfo> PointerClick3D
        {
            add => _pointerClick3D.AddListener(value);
            remove => _pointerClick3D.RemoveListener(value);
        }

        public event UnityAction<PointerInfo> BeginDrag3D
        {
            add => _beginDrag3D.AddListener(value);
            remove => _beginDrag3D.RemoveListener(value);
        }

        public event UnityAction<PointerInfo> Drag3D
        {
            add => _drag3D.AddListener(value);
            remove => _drag3D.RemoveListener(value);
        }

        public event UnityAction<PointerInfo> EndDrag3D
        {
            add => _endDrag3D.AddListener(value);
            remove => _endDrag3D.RemoveListener(value);
        }

        public event UnityAction<PointerInfo> PointerEnter3D
        {
            add => _pointerEnter3D.AddListener(value);
            remove => _pointerEnter3D.RemoveListener(value);
        }

        public event UnityAction<PointerInfo> PointerExit3D
        {
            add => _pointerExit3D.AddListener(value);
            remove => _pointerExit3D.RemoveListener(value);
        }

        public event UnityAction<PointerInfo> PointerHover3D
        {
            add => _pointerHover3D.AddListener(value);
            remove => _pointerHover3D.RemoveListener(value);
        }

        /// <summary>
        /// The base wake-up runs first. Then Body receives the exact instances the events above
        /// subscribe to; if these assignments were skipped, no listener would ever be called.
        /// </summary>
        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();

            Body.PointerClick3D = _pointerClick3D;
            Body.BeginDrag3D = _beginDrag3D;
            Body.Drag3D = _drag3D;
            Body.EndDrag3D = _endDrag3D;
            Body.PointerEnter3D = _pointerEnter3D;
            Body.PointerExit3D = _pointerExit3D;
            Body.PointerHover3D = _pointerHover3D;
        }
    }
}
