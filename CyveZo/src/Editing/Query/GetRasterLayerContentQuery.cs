/*
 * Reads the whole content of one raster layer in an editable image. The layer is found by path,
 * and its tiles are composed into a single byte array. That array is returned together with the
 * bitmap size so the bytes can be interpreted.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes.Path;
using CyveZo.Draw.TiledBitmap;

namespace CyveZo.Editing.Query
{
    public sealed class GetRasterLayerContentQuery : ISyncQuery<GetRasterLayerContentQuery.Result>
    {
        private readonly EditableImageRasterLayerPath path;

        public GetRasterLayerContentQuery(EditableImageRasterLayerPath path)
        {
            this.path = path;
        }

        public Result Execute(Model model)
        {
            var layer = model.GetEditableImageRasterLayer(path);
            BitmapSize size = layer.TiledBitmapProperty.bitmapSize;
            byte[] rgbaBytes = layer.ComposeTiles();
            return new Result(size, rgbaBytes);
        }

        /// <summary>
        /// The fields are readonly, but the byte array's contents can still be changed by whoever
        /// holds it.
        /// </summary>
        public sealed class Result
        {
            public readonly BitmapSize size;
            public readonly byte[] rgbaBytes;

            public Result(BitmapSize size, byte[] rgbaBytes)
            {
                this.size = size;
                this.rgbaBytes = rgbaBytes;
            }
        }
    }
}
