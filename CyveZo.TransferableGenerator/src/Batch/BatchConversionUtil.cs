/*
 * Entry points for batch generation. Count and Scaffold wrap their arguments in a BatchContext and
 * hand it to BatchConversion. Run moves the work onto a thread-pool task, opens the reproduction
 * key table and the generator asset storage around it, can clear existing transferables, and then
 * runs BatchConversion with a new Context. A report emitter exists only when a receiver is passed,
 * so null means no per-item reports.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using CyveZo.Common;
using CyveZo.DataGenerator.AssetStorage;
using CyveZo.DataGenerator.ReproductionKeyTable;
using CyveZo.AssetStorage;
using CyveZo.TransferableGenerator.Batch;
using CyveZo.TransferableGenerator.N00;

namespace CyveZo.TransferableGenerator.Batch
{
    public static class BatchConversionUtil
    {
        public static int Count(
            string sourceDirectory,
            string storageDirectory,
            string vendorBaseNamePrefix,
            IBatchReportReceiver batchReportReceiver,
            IFilter filter)
        {
            var batchReportEmitter = batchReportReceiver != null ? new BatchReportEmitter(batchReportReceiver) : null;

            // Counting passes a null token and dryRun false, so it cannot be cancelled through
            // this call.
            return BatchConversion.Count(
                new BatchContext(
                    sourceDirectory,
                    vendorBaseNamePrefix,
                    false,
                    null,
                    batchReportEmitter,
                    filter));
        }

        /// <summary>
        /// The caller awaits a background task, and the stopwatch timing also covers opening the
        /// key table and the storage.
        /// </summary>
        public static async Task Run(
            string sourceDirectory,
            string storageDirectory,
            string vendorBaseNamePrefix,
            IBatchReportReceiver batchReportReceiver,
            CancellationToken? cancellationToken,
            IFilter filter,
            bool clearAllTransferables)
        {
            var sw = new Stopwatch();
            sw.Start();
            UnityEngine.Debug.Log("Begin N00 Transferable Generation");
            await Task.Run(() =>
            {
                // The With calls are nested, so the synchronous Run below executes inside both
                // callbacks, with the key table and storage in scope for its whole duration.
                ReproductionKeyTableUtil.With(sourceDirectory, reproductionKeyTable =>
                {
                    GeneratorAssetStorageUtil.With(
                        storageDirectory,
                        storage =>
                        {
                            Run(sourceDirectory, storageDirectory, vendorBaseNamePrefix, storage, reproductionKeyTable, batchReportReceiver, cancellationToken, filter, clearAllTransferables);
                        });
                });
            });
            sw.Stop();
            UnityEngine.Debug.Log($"Finished Conversion Task: {sw.Elapsed.TotalSeconds}s");
        }

        private static void Run(
            string sourceDirectory,
            string storageDirectory,
            string vendorBaseNamePrefix,
            GeneratorAssetStorage storage,
            ReproductionKeyTable reproductionKeyTable,
            IBatchReportReceiver batchReportReceiver,
            CancellationToken? cancellationToken,
            IFilter filter,
            bool clearAllTransferables)
        {
            // Actions read this Context to get each bundle's id generator from the key table and a
            // data writer from the storage.
            var context = new Context(storage, new NearestTextureResizer(), reproductionKeyTable, false, null);
            var batchReportEmitter = batchReportReceiver != null ? new BatchReportEmitter(batchReportReceiver) : null;
            var batchContext = new BatchContext(sourceDirectory, vendorBaseNamePrefix, false, cancellationToken, batchReportEmitter, filter);

            // Clearing happens before BatchConversion.Run, so it sees the storage as it was before
            // this batch started.
            if (clearAllTransferables)
            {
                storage.ClearTransferables();
            }
            BatchConversion.Run(context, batchContext);
        }

        public static void Scaffold(string sourceDirectory, string vendorBaseNamePrefix)
        {
            // Scaffolding uses a filter that matches every name, with no token and no emitter.
            BatchConversion.Scaffold(new BatchContext(sourceDirectory, vendorBaseNamePrefix, false, null, null, new Filters.All()));
        }
    }
}
