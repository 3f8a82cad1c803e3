/*
 * Markup-side wrapper that exposes the component's click event as a C# event. Listeners attach to
 * a privately owned event object, which is handed to the component's PointerClick3D field when it
 * awakes.
 */
using UnityEngine.Events;
using MilaBex.Studio.HairEditor.PickableHair.Component;
using MilaBex.Studio.HairEditor.PickableHair.ViewModel;
using static MilaBex.UI.Component.EventSystem3D;
using Mux.Markup;

namespace MilaBex.Studio.HairEditor.PickableHair.View
{
    internal sealed class PickableHair : Component<Component.PickableHair>
    {
        public event UnityAction<PointerInfo> PointerClick3D
        {
            add => _pointerClick3D.AddListener(value);
            remove => _pointerClick3D.RemoveListener(value);
        }

        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();
            // Listeners added before awake are kept, since they live on the same event object that
            // is handed over here.
            Body.PointerClick3D = _pointerClick3D;
        }

        private Component.PickableHair.PointerClick3DEvent _pointerClick3D =
            new Component.PickableHair.PointerClick3DEvent();
    }
}
