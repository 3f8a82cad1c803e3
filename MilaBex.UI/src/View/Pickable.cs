/*
 * Exposes a Component.Pickable's pointer enter, exit and click events as C# events on the view.
 * Each event is backed by a UnityEvent created with the view, so listeners can be added or removed
 * at any time. On awake those same event objects are handed to the component, so listeners
 * registered before or after awake sit on the objects it holds.
 */
using UnityEngine.Events;
using MilaBex.UI.Component;
using Mux.Markup;
using Xamarin.Forms;
using static MilaBex.UI.Component.EventSystem3D;

namespace MilaBex.UI.View
{
    public sealed class Pickable : Behaviour<Component.Pickable>
    {
        private Component.Pickable.PointerEnter3DEvent _pointerEnter3D = new Component.Pickable.PointerEnter3DEvent();
        private Component.Pickable.PointerExit3DEvent _pointerExit3D = new Component.Pickable.PointerExit3DEvent();
        private Component.Pickable.PointerClick3DEvent _pointerClick3D = new Component.Pickable.PointerClick3DEvent();

        /// <summary>
        /// The accessors forward to the backing UnityEvent instead of storing a delegate, so
        /// removing a listener needs the same delegate instance that was added.
        /// </summary>
        public event UnityAction<PointerInfo> PointerEnter3D
        {
            add
            {
                _pointerEnter3D.AddListener(value);
            }
            remove
            {
                _pointerEnter3D.RemoveListener(value);
            }
        }

        public event UnityAction<PointerInfo> PointerExit3D
        {
            add
            {
                _pointerExit3D.AddListener(value);
            }
            remove
            {
                _pointerExit3D.RemoveListener(value);
            }
        }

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

        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();
            // Assigns the view's event objects to the component, replacing whatever events it
            // held.
            Body.PointerEnter3D = _pointerEnter3D;
            Body.PointerExit3D = _pointerExit3D;
            Body.PointerClick3D = _pointerClick3D;
        }
    }
}
