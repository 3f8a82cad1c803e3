/*
 * Sends per-item success and failure reports to a receiver by posting each call to the main
 * thread, so the receiver runs there rather than on the worker task that performs the batch.
 */
using System;

namespace CyveZo.TransferableGenerator.Batch
{
    public sealed class BatchReportEmitter
    {
        private readonly IBatchReportReceiver _receiver;

        public BatchReportEmitter(IBatchReportReceiver receiver)
        {
            _receiver = receiver;
        }

        public void EmitSuccessForOne(string displayName)
        {
            CyveZo.Common.MainThread.Post(() => _receiver.OnSuccessForOne(displayName));
        }

        public void EmitFailureForOne(string displayName, Exception e)
        {
            CyveZo.Common.MainThread.Post(() => _receiver.OnFailureForOne(displayName, e));
        }
    }
}
