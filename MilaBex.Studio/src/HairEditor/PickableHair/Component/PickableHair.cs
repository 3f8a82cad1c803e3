/*
 * Unity component that receives 3D pointer clicks from the event system and re-raises each one
 * through its PointerClick3D event, skipping the call when no event is assigned.
 */
using UnityEngine;
using UnityEngine.Events;
using static MilaBex.UI.Component.EventSystem3D;

namespace MilaBex.Studio.HairEditor.PickableHair.Component
{
    internal sealed class PickableHair : MonoBehaviour, IPointerClick3DHandler
    {
        public PointerClick3DEvent PointerClick3D;

        public void OnPointerClick3D(PointerInfo pointerInfo)
        {
            PointerClick3D?.Invoke(pointerInfo);
        }

        internal sealed class PointerClick3DEvent : UnityEvent<PointerInfo>
        {
        }
    }
}
