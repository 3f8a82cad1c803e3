/*
 * Per-collider priority read by EventSystem3D, where a higher priority beats a nearer collider.
 */
using UnityEngine;

namespace MilaBex.UI.Component
{
    public sealed class EventSystem3DColliderProperty : MonoBehaviour
    {
        public int priority;
    }
}
