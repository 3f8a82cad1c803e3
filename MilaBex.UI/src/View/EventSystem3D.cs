/*
 * Exposes the component's event for a click that hits no 3D object as a C# event on this markup
 * behaviour. Listeners go into one event object created with the view, so they can be added before
 * awake; on awake that object is handed to the component body.
 */
using Mux.Markup;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using CyveZo.Common;

namespace MilaBex.UI.View
{
    public sealed class EventSystem3D : Behaviour<MilaBex.UI.Component.EventSystem3D>
    {
        private readonly Component.EventSystem3D.PointerClickNotHit3DEvent _pointerClickNotHit3dEvent = new Component.EventSystem3D.PointerClickNotHit3DEvent();
        public event UnityAction<Component.EventSystem3D.PointerInfo> OnPointerClickNotHit3D
        {
            add
            {
                _pointerClickNotHit3dEvent.AddListener(value);
            }
            remove
            {
                _pointerClickNotHit3dEvent.RemoveListener(value);
            }
        }

        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();
            Body.OnPointerClickNotHit3D = _pointerClickNotHit3dEvent;
        }
    }
}
