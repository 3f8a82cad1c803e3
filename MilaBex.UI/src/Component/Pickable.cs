/*
 * Forwards enter, exit and click from the 3D event system to three UnityEvents, each given only
 * the pointer info. A field left null is skipped, and nothing is stored between calls.
 */
using static MilaBex.UI.Component.EventSystem3D;
using UnityEngine;
using UnityEngine.Events;

namespace MilaBex.UI.Component
{
    /// <summary>
    /// Relays 3D enter, exit and click to UnityEvents. It captures nothing, so it takes no drag
    /// events.
    /// </summary>
    public sealed class Pickable : MonoBehaviour, IPointerClick3DHandler, IPointerEnter3DHandler,
        IPointerExit3DHandler
    {
        public PointerEnter3DEvent PointerEnter3D;
        public PointerExit3DEvent PointerExit3D;
        public PointerClick3DEvent PointerClick3D;

        public void OnPointerEnter3D(PointerInfo pointerInfo)
        {
            PointerEnter3D?.Invoke(pointerInfo);
        }

        public void OnPointerExit3D(PointerInfo pointerInfo)
        {
            PointerExit3D?.Invoke(pointerInfo);
        }

        /// <summary>
        /// A click is relayed as it arrives. This class handles no press or release itself, so it
        /// has nothing of its own to compare a click against.
        /// </summary>
        public void OnPointerClick3D(PointerInfo pointerInfo)
        {
            PointerClick3D?.Invoke(pointerInfo);
        }

        public sealed class PointerEnter3DEvent : UnityEvent<PointerInfo>
        {
        }


        public sealed class PointerExit3DEvent : UnityEvent<PointerInfo>
        {
        }
        public sealed class PointerClick3DEvent : UnityEvent<PointerInfo>
        {
        }
    }
}
