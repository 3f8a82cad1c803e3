/*
 * Base of all pointers: each resolves a transferable id from an asset catalog, a base name, and a
 * map from generation keys to ids.
 */
using System.Collections.Generic;
using CyveZo.AssetStorage;

namespace CyveZo.TransferableGenerator.EditableElement
{
    public interface IPointer
    {
        string GetTransferableId(
            EditableAssetCatalog assetCatalog,
            string baseName,
            IReadOnlyDictionary<string, string> transferableGenerationKeyToId);
    }
}
