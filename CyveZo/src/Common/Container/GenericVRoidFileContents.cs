/*
 * Read-only result of Load: the container metadata, the model as a V1 or beta file, and a
 * thumbnail that is null when the file had none or was a raw model.
 */
using CyveZo.Common.VRoidFileModelData;

namespace CyveZo.Common.Container
{
    public sealed class GenericVRoidFileContents<MetaData>
    {
        public readonly MetaData metaData;
        public readonly GenericVRoidFile genericVRoidFile;
        public readonly EncodedThumbnail encodedThumbnail;

        public GenericVRoidFileContents(MetaData metaData, GenericVRoidFile genericVRoidFile, EncodedThumbnail encodedThumbnail)
        {
            this.metaData = metaData;
            this.genericVRoidFile = genericVRoidFile;
            this.encodedThumbnail = encodedThumbnail;
        }
    }
}
