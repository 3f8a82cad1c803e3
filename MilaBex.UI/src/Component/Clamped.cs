/*
 * Sets the wrapped scroll rect's movement type to Clamped, so content cannot move past its bounds.
 */
using UnityEngine.UI;
using Mux.Markup;

namespace MilaBex.UI.Component
{
    internal class Clamped : Component<VRoidScrollRect>.Modifier
    {
        protected sealed override void InitializeBodyInMainThread()
        {
            Body.movementType = UnityEngine.UI.ScrollRect.MovementType.Clamped;
        }
    }
}
