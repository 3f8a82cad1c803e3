/*
 * Extends the layer composition interfaces from Algorithm.LayerCompositionUtil with metadata
 * getters and, for raster layers, a settable parameter set. The two enums name the kinds of layer
 * tree node and the kinds of image source.
 */
namespace CyveZo.Common.SpecificTypes
{
    public interface ILayerGroup
        : Algorithm.LayerCompositionUtil.ILayerGroup
    {
        LayerGroupMeta GetMeta();
    }

    public interface IRasterLayer
        : Algorithm.LayerCompositionUtil.IRasterLayer
    {
        RasterLayerParameterSet ParameterSet { get; set; }
        RasterLayerMeta GetMeta();
    }

    public enum LayerTreeType
    {
        LayerGroup,
        RasterLayer,
    }

    public enum ImageType
    {
        AssetImage,
        EmbeddedImage,
        EditableImage,
    }
}
