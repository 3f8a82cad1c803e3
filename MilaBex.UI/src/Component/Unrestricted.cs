/*
 * Sets the wrapped scroll rect's movement type to Unrestricted, so content moves freely with no
 * bounds.
 */
using UnityEngine.UI;
using Mux.Markup;

namespace MilaBex.UI.Component
{
    internal class Unrestricted : Component<VRoidScrollRect>.Modifier
    {
        protected sealed override void InitializeBodyInMainThread()
        {
            Body.movementType = UnityEngine.UI.ScrollRect.MovementType.Unrestricted;
        }
    }
}
