/*
 * Holds per-raster-layer settings, only the alpha lock flag, which is read from and written to
 * protobuf and copied when a layer is cloned.
 */
using CyveZo.Protobuf.Specifics;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class RasterLayerParameterSet
    {
        public bool AlphaLocked { get; set; }

        public RasterLayerParameterSet CloneSpecificDeep()
        {
            return new RasterLayerParameterSet()
            {
                AlphaLocked = AlphaLocked,
            };
        }
    }
}
