/*
 * Bundles one shared Context with the values used while producing a single bundle: an id
 * generator, a base name, a data writer and a vendor name prefix. Every field is read-only and set
 * once by the constructor, with no null checks.
 */
using CyveZo.Common;
using CyveZo.DataGenerator.AssetStorage;

namespace CyveZo.TransferableGenerator
{
    public sealed class BundleContext
    {
        public readonly Context context;
        public readonly ReproductiveRandomIdGenerator reproductiveRandomIdGenerator;
        public readonly string baseName;
        public readonly DataWriter dataWriter;
        public readonly string vendorBaseNamePrefix;
        /// <summary>
        /// Recomputed on each read from the shared context, so it is true exactly when a base
        /// collection was given to Context; a null context makes this read throw.
        /// </summary>
        public bool BetaVRoidFileUpgrading => context.baseCollection != null;
        public BundleContext(
            Context context,
            ReproductiveRandomIdGenerator reproductiveRandomIdGenerator,
            string baseName,
            DataWriter dataWriter,
            string vendorBaseNamePrefix
        )
        {
            this.context = context;
            this.reproductiveRandomIdGenerator = reproductiveRandomIdGenerator;
            this.baseName = baseName;
            this.dataWriter = dataWriter;
            this.vendorBaseNamePrefix = vendorBaseNamePrefix;
        }
    }
}
