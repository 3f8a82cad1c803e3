/*
 * Input to Store for a V1 model: metadata, plaintext model bytes that Store encrypts into
 * v1model/data.bin, and an optional thumbnail.
 */
namespace CyveZo.Common.Container
{
    public sealed class V1VRoidFileContents<MetaData>
    {
        public readonly MetaData metaData;
        public readonly byte[] plainModelDataBytes;
        public readonly EncodedThumbnail encodedThumbnail;

        public V1VRoidFileContents(MetaData metaData, byte[] plainModelDataBytes, EncodedThumbnail encodedThumbnail)
        {
            this.metaData = metaData;
            this.plainModelDataBytes = plainModelDataBytes;
            this.encodedThumbnail = encodedThumbnail;
        }
    }
}
