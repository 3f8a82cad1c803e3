/*
 * Runs transferable group definitions over a caller-supplied list of named input items instead of
 * a file. Each name is joined under a base-name directory to form the base name, and the delegate
 * built by Create generates every group into one bundle per item through a data writer opened
 * inside CommitOrRecoverUtil.With. Iterate reports success or failure for each item and checks for
 * cancellation after each one. The batch filter is never consulted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo.AssetStorage;
using CyveZo.Common;
using CyveZo.DataGenerator.AssetStorage;
using CyveZo.TransferableGenerator.Definition;

namespace CyveZo.TransferableGenerator.Batch
{
    public sealed class LiteralAction
    {
        private static string GetBundleName(string baseName)
        {
            return BundleNameUtil.PathLikeToBundleName("VRoid/Transferables/" + baseName);
        }

        /// <summary>
        /// Each name is relative to baseNameDirectoryPath.
        /// </summary>
        public readonly (string Name, IInputData InputData)[] inputDataPairs;
        public readonly ITransferableGroupDef[] TransferableGroupDefs;
        public readonly ActionDelegate ActionDelegate;
        public readonly string baseNameDirectoryPath;

        private LiteralAction(IEnumerable<(string Name, IInputData InputData)> inputDataPairs, IEnumerable<ITransferableGroupDef> transferableGroupDefs, ActionDelegate actionDelegate, string baseNameDirectoryPath)
        {
            // The list is read once, when the object is built, so a lazy sequence is not
            // enumerated again.
            this.inputDataPairs = inputDataPairs.ToArray();
            TransferableGroupDefs = transferableGroupDefs.ToArray();
            ActionDelegate = actionDelegate;
            this.baseNameDirectoryPath = baseNameDirectoryPath;
        }

        public static LiteralAction Create(
            IEnumerable<(string Name, IInputData InputData)> inputDataList,
            IEnumerable<ITransferableGroupDef> transferableGroupDefs,
            string baseNameDirectoryPath,
            IInputDataConvertArgs inputDataConvertArgs = default)
        {
            var transferableDefArray = transferableGroupDefs.ToArray();

            return new LiteralAction(inputDataList, transferableDefArray,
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

                            foreach (var transferableGroupDef in transferableDefArray)
                            {
                                transferableGroupDef.Generate(bundleContext, inputData, inputDataConvertArgs);
                            }
                        });
                }, baseNameDirectoryPath);
        }

        public static LiteralAction Create(
            IEnumerable<(string Name, IInputData InputData)> inputDataList,
            ITransferableGroupDef transferableGroupDef,
            string baseNameDirectoryPath,
            IInputDataConvertArgs inputDataConvertArgs = default)
        {
            return Create(inputDataList, new[] { transferableGroupDef }, baseNameDirectoryPath, inputDataConvertArgs);
        }

        public void Iterate(Context context, BatchContext batchContext)
        {
            foreach (var (name, inputData) in inputDataPairs)
            {
                // Example: prefix "vendorA", directory "Hair" and name "Long01" give a base name
                // that joins all three for the bundle, and a display name without the prefix.
                var filePath = PortablePath.Combine(batchContext.vendorBaseNamePrefix, baseNameDirectoryPath, name);
                var displayName = PortablePath.Combine(baseNameDirectoryPath, name);

                try
                {
                    // Failures are caught for each item, so later pairs still run. Unlike
                    // TSVFileDef, the exception is only reported, not logged.
                    ActionDelegate(context, inputData, filePath, batchContext.vendorBaseNamePrefix);
                    batchContext.batchReportEmitter?.EmitSuccessForOne(displayName);
                }
                catch (Exception e)
                {
                    batchContext.batchReportEmitter?.EmitFailureForOne(displayName, e);
                }

                // The check runs after an item has finished and been reported, so a cancel stops
                // the loop before the next pair and reaches the caller as
                // OperationCanceledException. Without a token the check is skipped.
                batchContext.cancellationToken?.ThrowIfCancellationRequested();
            }
        }

        public int Count(BatchContext batchContext)
        {
            // Counts every pair, which matches Iterate because neither one filters.
            return inputDataPairs.Length;
        }
    }
}
