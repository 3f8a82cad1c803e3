/*
 * Shared driver for definitions where each immediate subfolder of rootPath combined with the
 * relative path is one batch item. Iterate lists those subfolders and filters them by relative
 * path. It then calls the subclass's IterateOne and reports success or failure for each one. A
 * failing item is logged and does not stop the loop, but cancellation is checked after every item.
 * Count applies the same filter, so it matches the number of items Iterate visits. Scaffold
 * creates the folder.
 */
using System;
using System.IO;
using CyveZo.Common;

namespace CyveZo.TransferableGenerator.Batch.DirectoryDefinitions
{
    public abstract class DirectoryDefBase : IDirectoryDef
    {
        readonly string _directoryRelativePath;

        public void Iterate(Context context, BatchContext batchContext, ActionDelegate actionDelegate)
        {
            foreach (var directoryPath in Directory.GetDirectories(GetDirectoryPath(batchContext)))
            {
                var baseName = Path.GetFileName(directoryPath);
                var iterateRelativePath = PortablePath.Combine(_directoryRelativePath, baseName);
                // The filter receives the relative path plus the folder name, not the full path or
                // the bare folder name.
                if (false == batchContext.filter.Match(iterateRelativePath))
                {
                    continue;
                }
                try
                {
                    // The name given to IterateOne combines the vendor prefix, the relative path
                    // and the folder name, in that order.
                    IterateOne(
                        context,
                        batchContext,
                        actionDelegate,
                        directoryPath,
                        PortablePath.Combine(
                            batchContext.vendorBaseNamePrefix,
                            _directoryRelativePath,
                            baseName));
                    batchContext.batchReportEmitter?.EmitSuccessForOne(iterateRelativePath);
                }
                catch (Exception e)
                {
                    MainThread.LogException(e);
                    batchContext.batchReportEmitter?.EmitFailureForOne(iterateRelativePath, e);
                }

                // This check sits outside the try, so a cancellation propagates out of Iterate
                // after the current item has been reported.
                batchContext.cancellationToken?.ThrowIfCancellationRequested();
            }
        }

        /// <summary>
        /// Returns 0 if listing fails for any reason, for example when the folder does not exist
        /// yet.
        /// </summary>
        public int Count(BatchContext batchContext)
        {
            try
            {
                var count = 0;
                foreach (var directoryPath in Directory.GetDirectories(GetDirectoryPath(batchContext)))
                {
                    var baseName = Path.GetFileName(directoryPath);
                    var iterateRelativePath = PortablePath.Combine(_directoryRelativePath, baseName);
                    if (false == batchContext.filter.Match(iterateRelativePath))
                    {
                        continue;
                    }
                    ++count;
                }
                return count;
            }
            catch (Exception e)
            {
                MainThread.LogException(e);
                return 0;
            }
        }

        public void Scaffold(BatchContext batchContext)
        {
            // Creating a directory that already exists succeeds without change.
            Directory.CreateDirectory(GetDirectoryPath(batchContext));
        }

        protected DirectoryDefBase(string directoryRelativePath)
        {
            _directoryRelativePath = directoryRelativePath;
        }

        /// <summary>
        /// Implemented by each folder type to load one subfolder and invoke the delegate. Any
        /// exception it throws is recorded as that item's failure.
        /// </summary>
        protected abstract void IterateOne(
            Context context,
            BatchContext batchContext,
            ActionDelegate actionDelegate,
            string directoryPath,
            string baseName);

        string GetDirectoryPath(BatchContext batchContext)
        {
            return PortablePath.Combine(batchContext.rootPath, _directoryRelativePath);
        }
    }
}
