/*
 * Base class for definitions that read one file under the batch root. It works out the file path,
 * the file name and the base-name directory (the vendor prefix joined with a relative directory),
 * then passes them to the subclass's IterateOne or CountOne. Iterate catches any exception and
 * logs it on the main thread, so the caller never sees it, while Count lets exceptions through.
 * Scaffold creates the file's directory, and a placeholder text file if the file does not exist.
 */
using System.IO;
using CyveZo.Common;
using CyveZo.TransferableGenerator.Batch;

namespace CyveZo.TransferableGenerator.Batch.FileDefinitions
{
    public abstract class FileDefBase : IFileDef
    {
        private readonly string _fileRelativePath;
        protected readonly string _baseNameDirectoryRelativePath;

        protected abstract void IterateOne(Context context, BatchContext batchContext, ActionDelegate actionDelegate, string filePath, string fileName, string baseNameDirectoryPath);
        protected abstract int CountOne(BatchContext batchContext, string filePath, string fileName, string baseNameDirectoryPath);

        protected FileDefBase(string fileRelativePath, string baseNameDirectoryRelativePath)
        {
            _fileRelativePath = fileRelativePath;
            _baseNameDirectoryRelativePath = baseNameDirectoryRelativePath;
        }

        public void Iterate(Context context, BatchContext batchContext, ActionDelegate actionDelegate)
        {
            var filePath = GetFilePath(batchContext);
            var fileName = Path.GetFileName(filePath);
            // Base names given to actions carry the vendor prefix. Subclasses use
            // _baseNameDirectoryRelativePath, which has no prefix, for filter and report names.
            var baseNameDirectoryPath = PortablePath.Combine(batchContext.vendorBaseNamePrefix, _baseNameDirectoryRelativePath);

            try
            {
                IterateOne(context, batchContext, actionDelegate, filePath, fileName, baseNameDirectoryPath);
            }
            catch (System.Exception e)
            {
                MainThread.LogException(e);
            }
        }

        public int Count(BatchContext batchContext)
        {
            var filePath = GetFilePath(batchContext);
            var fileName = Path.GetFileName(filePath);
            var baseNameDirectoryPath = PortablePath.Combine(batchContext.vendorBaseNamePrefix, _baseNameDirectoryRelativePath);

            return CountOne(batchContext, filePath, fileName, baseNameDirectoryPath);
        }

        public void Scaffold(BatchContext batchContext)
        {
            var filePath = GetFilePath(batchContext);
            var directoryName = Path.GetDirectoryName(filePath);

            // Skipped when the path has no directory part.
            if (directoryName != null && !string.IsNullOrWhiteSpace(directoryName))
            {
                Directory.CreateDirectory(directoryName);
            }

            // An existing file is never overwritten. The placeholder text names the relative path
            // and asks the user to edit it.
            if (!File.Exists(filePath))
            {
                File.WriteAllText(filePath, "自動生成されたファイル (" + _fileRelativePath + ")。\n適切に書き換えて使ってください");
            }
        }

        private string GetFilePath(BatchContext batchContext)
        {
            return PortablePath.Combine(batchContext.rootPath, _fileRelativePath);
        }
    }
}
