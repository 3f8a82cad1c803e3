/*
 * Exposes the SphereHandle component as a markup behaviour and adds no members.
 */
using Mux.Markup;

namespace MilaBex.UI.View
{
    public sealed class SphereHandle : Behaviour<Component.SphereHandle>
    {
    }
}
