/*
 * Exposes four 3D pointer events (click, begin drag, drag, end drag) as C# events on a markup
 * component and connects them to the wrapped Body component. Each event is backed by one private
 * event object. Adding or removing a handler changes only that object's listener list.
 * AwakeInMainThread hands those same objects to Body, so listeners attached before or after awake
 * are reached when Body raises them.
 */
using UnityEngine.Events;
using MilaBex.Studio.HairEditor.DesignEditor.HairGuide.Component;
using static MilaBex.UI.Component.EventSystem3D;

namespace MilaBex.Studio.HairEditor.DesignEditor.HairGuide.View
{
    internal sealed class Body : Mux.Markup.Component<HairGuide.Component.Body>
    {
        public event UnityAction<PointerInfo> PointerClick3D
        {
            add
            {
                _pointerClick3D.AddListener(value);
            }
            remove
            {
                _pointerClick3D.RemoveListener(value);
            }
        }

        public event UnityAction<PointerInfo> BeginDrag3D
        {
            add
            {
                _beginDrag3D.AddListener(value);
            }
            remove
            {
                _beginDrag3D.RemoveListener(value);
            }
        }

        public event UnityAction<PointerInfo> Drag3D
        {
            add
            {
                _drag3D.AddListener(value);
            }
            remove
            {
                _drag3D.RemoveListener(value);
            }
        }

        public event UnityAction<PointerInfo> EndDrag3D
        {
            add
            {
                _endDrag3D.AddListener(value);
            }
            remove
            {
                _endDrag3D.RemoveListener(value);
            }
        }

        /// <summary>
        /// Base setup runs first. Then the four event objects are assigned by reference, so
        /// listeners added later through the events above still take effect.
        /// </summary>
        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();

            Body.PointerClick3D = _pointerClick3D;
            Body.BeginDrag3D = _beginDrag3D;
            Body.Drag3D = _drag3D;
            Body.EndDrag3D = _endDrag3D;
        }

        /// <summary>
        /// Created at construction, before AwakeInMainThread, so subscribing through the events
        /// works even before the component awakes.
        /// </summary>
        private Component.Body.PointerClick3DEvent _pointerClick3D = new Component.Body.PointerClick3DEvent();

        private Component.Body.BeginDrag3DEvent _beginDrag3D = new Component.Body.BeginDrag3DEvent();

        private Component.Body.Drag3DEvent _drag3D = new Component.Body.Drag3DEvent();

        private Component.Body.EndDrag3DEvent _endDrag3D = new Component.Body.EndDrag3DEvent();
    }
}
