/*
 * Pairs a directory definition with transferable group definitions. Create builds one action
 * delegate that handles a single input item: it turns the base name into a bundle name, gets that
 * bundle's id generator from the key table, opens a data writer on asset storage, and runs every
 * group's Generate into that bundle inside CommitOrRecoverUtil.With. Iterate lets the directory
 * definition walk its inputs and call the delegate, and Count returns the definition's own count.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.AssetStorage;
using CyveZo.Common;
using CyveZo.DataGenerator.AssetStorage;
using CyveZo.TransferableGenerator.Definition;

namespace CyveZo.TransferableGenerator.Batch
{
    public sealed class DirectoryAction
    {
        /// <summary>
        /// Example: base name "Foo/Bar" becomes "VRoid/Transferables/Foo/Bar" before it is
        /// converted to a bundle name.
        /// </summary>
        private static string GetBundleName(string baseName)
        {
            return BundleNameUtil.PathLikeToBundleName("VRoid/Transferables/" + baseName);
        }

        public readonly IDirectoryDef directoryDef;
        public readonly ITransferableGroupDef[] TransferableGroupDefs;
        public readonly ActionDelegate ActionDelegate;

        private DirectoryAction(IDirectoryDef directoryDef, IEnumerable<ITransferableGroupDef> transferableGroupDefs, ActionDelegate actionDelegate)
        {
            this.directoryDef = directoryDef;
            TransferableGroupDefs = transferableGroupDefs.ToArray();
            ActionDelegate = actionDelegate;
        }

        public static DirectoryAction Create(IDirectoryDef directoryDef, IEnumerable<ITransferableGroupDef> transferableGroupDefs, IInputDataConvertArgs inputDataConvertArgs = default)
        {
            // The sequence is read once here, so the delegate holds a fixed array and a lazy
            // sequence is not enumerated again for each item.
            var transferableDefArray = transferableGroupDefs.ToArray();

            return new DirectoryAction(
                directoryDef,
                transferableDefArray,
                (context, inputData, baseName, vendorBaseNamePrefix) =>
                {
                    var bundleName = GetBundleName(baseName);
                    // The generator is looked up by bundle name, so each bundle uses the one the
                    // key table holds for that name.
                    var reproductiveRandomIdGenerator = context.reproductionKeyTable.GetReproductiveRandomIdGenerator(bundleName);
                    CommitOrRecoverUtil.With(
                        context.assetStorage.CreateDataWriter(bundleName, false, false), dataWriter =>
                        {
                            var bundleContext = new BundleContext(
                                context: context,
                                reproductiveRandomIdGenerator: reproductiveRandomIdGenerator,
                                baseName: baseName,
                                dataWriter: dataWriter,
                                vendorBaseNamePrefix);

                            // Groups run in array order against one shared BundleContext. An
                            // exception from one group stops the groups after it.
                            foreach (var transferableGroupDef in transferableDefArray)
                            {
                                transferableGroupDef.Generate(bundleContext, inputData, inputDataConvertArgs);
                            }
                        }
                    );
                });
        }

        public static DirectoryAction Create(IDirectoryDef directoryDef, ITransferableGroupDef transferableGroupDef, IInputDataConvertArgs inputDataConvertArgs = default)
        {
            return Create(directoryDef, new[] { transferableGroupDef }, inputDataConvertArgs);
        }


        public void Iterate(Context context, BatchContext batchContext)
        {
            directoryDef.Iterate(context, batchContext, ActionDelegate);
        }

        public int Count(BatchContext batchContext)
        {
            return directoryDef.Count(batchContext);
        }
    }
}
