/*
 * Holds the settings for one batch run, which BatchConversionUtil builds and passes to every file,
 * directory and literal action: the input root, the vendor prefix for base names, an optional
 * cancellation token, an optional report emitter and the name filter.
 */
using System.Threading;

namespace CyveZo.TransferableGenerator.Batch
{
    public sealed class BatchContext
    {
        public readonly string rootPath;
        public readonly string vendorBaseNamePrefix;
        public readonly bool dryRun;
        public readonly CancellationToken? cancellationToken;
        /// <summary>
        /// Null when no receiver was supplied, which is why every emit call uses ?.
        /// </summary>
        public readonly BatchReportEmitter batchReportEmitter;
        public readonly IFilter filter;

        public BatchContext(string rootPath, string vendorBaseNamePrefix, bool dryRun, CancellationToken? cancellationToken, BatchReportEmitter batchReportEmitter, IFilter filter)
        {
            this.rootPath = rootPath;
            this.vendorBaseNamePrefix = vendorBaseNamePrefix;
            this.dryRun = dryRun;
            this.cancellationToken = cancellationToken;
            this.batchReportEmitter = batchReportEmitter;
            this.filter = filter;
        }
    }
}
