/*
 * Read-only bundle passed to Store and returned by LoadCustomItem. Both dictionaries map a bare
 * file name to plaintext bytes, one entry per transferable or transferable group. After a load
 * with loadContent false, they are empty and the base collection is null, and Store rejects such a
 * value.
 */
using System.Collections.Generic;

namespace CyveZo.Common.Container
{
    public sealed class V1CustomItemContents<MetaData>
    {
        public readonly MetaData metaData;
        public readonly CustomItemMetaData customItemMetaData;
        public readonly Dictionary<string, byte[]> plainTransferableDataBytes;
        public readonly Dictionary<string, byte[]> plainTransferableGroupDataBytes;
        /// <summary>
        /// Stored without encryption, unlike the values in the dictionaries.
        /// </summary>
        public readonly byte[] plainBaseCollectionDataBytes;
        public readonly EncodedThumbnail encodedThumbnail;

        public V1CustomItemContents(MetaData metaData,
            CustomItemMetaData customItemMetaData,
            Dictionary<string, byte[]> plainTransferableDataBytes,
            Dictionary<string, byte[]> plainTransferableGroupDataBytes,
            byte[] plainBaseCollectionDataBytes,
            EncodedThumbnail encodedThumbnail)
        {
            this.metaData = metaData;
            this.customItemMetaData = customItemMetaData;
            this.plainTransferableDataBytes = plainTransferableDataBytes;
            this.plainTransferableGroupDataBytes = plainTransferableGroupDataBytes;
            this.plainBaseCollectionDataBytes = plainBaseCollectionDataBytes;
            this.encodedThumbnail = encodedThumbnail;
        }
    }
}
