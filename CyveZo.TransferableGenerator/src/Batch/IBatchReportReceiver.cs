/*
 * Receives per-item batch outcomes: a display name, plus the exception on failure.
 */
using System;

namespace CyveZo.TransferableGenerator.Batch
{
    public interface IBatchReportReceiver
    {
        void OnSuccessForOne(string displayName);
        void OnFailureForOne(string displayName, Exception e);
    }
}
