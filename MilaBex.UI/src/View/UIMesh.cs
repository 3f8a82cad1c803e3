/*
 * Mesh view for UI that sets its material to a shared static default at construction.
 */
using Mux.Markup;
using Mux.Markup.Extras;
using MilaBex.UI.Component;


namespace MilaBex.UI.View
{
    /// <summary>
    /// UI用メッシュビュー
    /// </summary>
    public sealed class UIMesh : Mux.Markup.Extras.UIMesh
    {
        public UIMesh()
        {
            Material = StaticResources.VRoidUIDefaultMaterial;
        }
    }
}
