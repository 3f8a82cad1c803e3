/*
 * Holds the settings and services shared by every BundleContext: asset storage, a texture resizer,
 * a reproduction key table, a name-preservation flag and an optional base collection. All are
 * read-only, assigned once when constructed.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.DataGenerator.AssetStorage;
using CyveZo.DataGenerator.ReproductionKeyTable;

namespace CyveZo.TransferableGenerator
{
    public sealed class Context
    {
        public readonly GeneratorAssetStorage assetStorage;
        public readonly ITextureResizer textureResizer;
        public readonly ReproductionKeyTable reproductionKeyTable;
        /** リソース名の年月日部分、TransferableTypeの文字列、timestampを残すかどうか */
        public readonly bool preserveResourceNames;
        public readonly SpecificCollection baseCollection;

        /// <summary>
        /// baseCollection may be omitted and then stays null; passing one turns on
        /// BundleContext.BetaVRoidFileUpgrading for every bundle built on this context.
        /// </summary>
        public Context(GeneratorAssetStorage assetStorage, ITextureResizer textureResizer, ReproductionKeyTable reproductionKeyTable, bool preserveResourceNames, SpecificCollection baseCollection = null)
        {
            this.assetStorage = assetStorage;
            this.textureResizer = textureResizer;
            this.reproductionKeyTable = reproductionKeyTable;
            this.preserveResourceNames = preserveResourceNames;
            this.baseCollection = baseCollection;
        }
    }
}
