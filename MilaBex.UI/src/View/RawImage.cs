
/*
 * A Mux RawImage whose constructor assigns the shared default UI material.
 */
namespace MilaBex.UI.View
{
    public sealed class RawImage: Mux.Markup.RawImage
    {
        public RawImage()
        {
            Material = StaticResources.VRoidUIDefaultMaterial;
        }
    }
}
