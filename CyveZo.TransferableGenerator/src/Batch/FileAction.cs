/*
 * Works like the directory action, but the items come from a single file definition. Create wraps
 * the group definitions in one delegate that, for each input item, names a bundle under
 * "VRoid/Transferables/", gets its id generator from the key table, opens a data writer, and
 * generates every group into it inside CommitOrRecoverUtil.With. Iterate hands that delegate to
 * the file definition, which calls it once per item it reads (for TSVFileDef, once per row). Count
 * returns the definition's own count.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.AssetStorage;
using CyveZo.Common;
using CyveZo.DataGenerator.AssetStorage;
using CyveZo.TransferableGenerator.Definition;

namespace CyveZo.TransferableGenerator.Batch
{
    public sealed class FileAction
    {
        private static string GetBundleName(string baseName)
        {
            return BundleNameUtil.PathLikeToBundleName("VRoid/Transferables/" + baseName);
        }

        public readonly IFileDef fileDef;
        public readonly ITransferableGroupDef[] TransferableGroupDefs;
        public readonly ActionDelegate ActionDelegate;

        private FileAction(IFileDef fileDef, IEnumerable<ITransferableGroupDef> transferableGroupDefs, ActionDelegate actionDelegate)
        {
            this.fileDef = fileDef;
            TransferableGroupDefs = transferableGroupDefs.ToArray();
            ActionDelegate = actionDelegate;
        }

        public static FileAction Create(
            IFileDef fileDef,
            IEnumerable<ITransferableGroupDef> transferableGroupDefs,
            IInputDataConvertArgs inputDataConvertArgs = default)
        {
            // The closure keeps this array. The constructor's ToArray makes the stored
            // TransferableGroupDefs a separate copy of it.
            var transferableDefArray = transferableGroupDefs.ToArray();

            return new FileAction(
                fileDef,
                transferableDefArray,
                (context, inputData, baseName, vendorBaseNamePrefix) =>
                {
                    var bundleName = GetBundleName(baseName);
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

                            // All groups share one BundleContext, so they all write into the
                            // single bundle named above.
                            foreach (var transferableGroupDef in transferableDefArray)
                            {
                                transferableGroupDef.Generate(bundleContext, inputData, inputDataConvertArgs);
                            }
                        });
                });
        }

        public static FileAction Create(
            IFileDef fileDef,
            ITransferableGroupDef transferableGroupDef,
            IInputDataConvertArgs inputDataConvertArgs = default)
        {
            return Create(fileDef, new[] { transferableGroupDef }, inputDataConvertArgs);
        }

        public void Iterate(Context context, BatchContext batchContext)
        {
            fileDef.Iterate(context, batchContext, ActionDelegate);
        }

        public int Count(BatchContext batchContext)
        {
            return fileDef.Count(batchContext);
        }
    }
}
