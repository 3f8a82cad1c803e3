using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace CyveZo.Common
{
    /// <summary>
    /// Provides a safe way to save file even if the app unexpectedly crashes in the middle of the operation.
    /// </summary>
    public static class SafeFileSaveUtil
    {
        /// <summary>
        /// Every temporary file name starts with this prefix followed by a GUID, so leftover files
        /// from a crash can be found.
        /// </summary>
        private const string tempFilePrefix = "vroid-temp";

        /// <summary>
        /// Safely Save File
        /// </summary>
        /// <param name="destinationFilePath">The destination file.</param>
        /// <param name="bytes">The bytes to save into the file.</param>
        /// <param name="overwrite">Whether to overwrite the destination file or not</param>
        /// <param name="temporaryFileExtension">Temporary file's extension. A random GUID will be used if unspecified.</param>
        /// <param name="temporaryFileDirectory">
        /// Directory to save temporary file. The same directory as the destination file will be used if unspecified.
        /// This has to be an existing directory.
        /// </param>
        /// <param name="flushToDisk">Whether it should flush the stream to disk before finalizing file operation</param>
        /// <param name="nonFatalExceptionHandler">Exception handle for the non-fatal exception</param>
        public static void SafeFileSaveAllBytes(
            string destinationFilePath,
            byte[] bytes,
            bool overwrite = false,
            string temporaryFileExtension = null,
            string temporaryFileDirectory = null,
            bool flushToDisk = true,
            NonFatalExceptionHandler nonFatalExceptionHandler = null)
        {
            SafeFileSave(
                destinationFilePath,
                (stream, _1, _2) =>
                {
                    // The whole array is written as a single block to the temporary stream.
                    stream.Write(bytes, 0, bytes.Length);
                },
                overwrite,
                temporaryFileExtension,
                temporaryFileDirectory,
                flushToDisk,
                nonFatalExceptionHandler
                );
        }

        /// <summary>
        /// Safely Save Zip File
        /// </summary>
        /// <param name="destinationFilePath">The destination file.</param>
        /// <param name="action">Writes to the zip archive</param>
        /// <param name="overwrite">Whether to overwrite the destination file or not</param>
        /// <param name="temporaryFileExtension">Temporary file's extension. A random GUID will be used if unspecified.</param>
        /// <param name="temporaryFileDirectory">
        /// Directory to save temporary file. The same directory as the destination file will be used if unspecified.
        /// This has to be an existing directory.
        /// </param>
        /// <param name="flushToDisk">Whether it should flush the stream to disk before finalizing file operation</param>
        /// <param name="nonFatalExceptionHandler">Exception handle for the non-fatal exception</param>
        /// <param name="encoding">Encoding for entries in the zip array</param>
        public static void SafeFileSaveZip(
            string destinationFilePath,
            SafeFileSaveZipDelegate action,
            bool overwrite = false,
            string temporaryFileExtension = null,
            string temporaryFileDirectory = null,
            bool flushToDisk = true,
            NonFatalExceptionHandler nonFatalExceptionHandler = null,
            Encoding encoding = null)
        {
            if (encoding == null)
            {
                encoding = Encoding.UTF8;
            }

            SafeFileSave(
                destinationFilePath,
                (stream, temporaryFilePath,_) =>
                {
                    // leaveOpen is true so disposing the archive writes the zip directory but
                    // leaves the stream to SafeFileSave, which flushes and closes it.
                    using (var zipArchive = new ZipArchive(stream, ZipArchiveMode.Create, true, encoding))
                    {
                        action(zipArchive, temporaryFilePath, destinationFilePath);
                    }
                },
                overwrite,
                temporaryFileExtension,
                temporaryFileDirectory,
                flushToDisk,
                nonFatalExceptionHandler
                );
        }

        /// <summary>
        /// Safely Save File
        /// </summary>
        /// <param name="destinationFilePath">The destination file.</param>
        /// <param name="action">
        /// Action to save something into the stream of the temporary file.
        /// </param>
        /// <param name="overwrite">Whether to overwrite the destination file or not</param>
        /// <param name="temporaryFileExtension">Temporary file's extension. A random GUID will be used if unspecified.</param>
        /// <param name="temporaryFileDirectory">
        /// Directory to save temporary file. The same directory as the destination file will be used if unspecified.
        /// This has to be an existing directory.
        /// </param>
        /// <param name="flushToDisk">Whether it should flush the stream to disk before finalizing file operation</param>
        /// <param name="nonFatalExceptionHandler">Exception handle for the non-fatal exception</param>
        public static void SafeFileSave(
            string destinationFilePath,
            SafeFileSaveDelegate action,
            bool overwrite = false,
            string temporaryFileExtension = null,
            string temporaryFileDirectory = null,
            bool flushToDisk = true,
            NonFatalExceptionHandler nonFatalExceptionHandler = null
        )
        {
            var invalidPathChars = new HashSet<char>(Path.GetInvalidPathChars());
            var invalidFileNameChars = new HashSet<char>(Path.GetInvalidFileNameChars());

            // Arguments are checked before any file is created, so invalid input leaves nothing on
            // disk.
            if (destinationFilePath.Any(pathChar => invalidPathChars.Contains(pathChar)))
            {
                throw new ArgumentException("destinationFilePath contains invalid characters for path");
            }

            if (temporaryFileDirectory != null && temporaryFileDirectory.Any(pathChar => invalidPathChars.Contains(pathChar)))
            {
                throw new ArgumentException("temporaryFileDirectory contains invalid characters for path");
            }

            if (temporaryFileExtension != null && temporaryFileExtension.Any(fileNameChar => invalidFileNameChars.Contains(fileNameChar)))
            {
                throw new ArgumentException("temporaryFileExtension contains invalid characters for file name");
            }

            // A rooted path is required because its directory is also used as the default location
            // for the temporary file.
            if (!Path.IsPathRooted(destinationFilePath))
            {
                throw new ArgumentException("destinationFilePath is not rooted");
            }

            if (temporaryFileDirectory != null && !Path.IsPathRooted(temporaryFileDirectory))
            {
                throw new ArgumentException("temporaryFileDirectory is not rooted");
            }

            string temporaryFilePath = null;
            bool overwritten = false;
            try
            {
                using (var stream = OpenTemporary(destinationFilePath, temporaryFileDirectory, temporaryFileExtension, nonFatalExceptionHandler, out temporaryFilePath))
                {
                    if (temporaryFilePath == null)
                    {
                        throw new InvalidOperationException("Logic error: temporaryFilePath cannot be null on success");
                    }
                    // The action writes only to the temporary file. If it throws, the destination
                    // is untouched and the temporary file is deleted in the finally block.
                    action(stream, temporaryFilePath, destinationFilePath);
                    // Flush(true) also asks the OS to write its buffers to disk before the rename,
                    // so a crash after the move cannot leave a half-written destination.
                    stream.Flush(flushToDisk);
                }

                // Without overwrite, File.Move throws when the destination exists and the
                // temporary file is removed.
                if (overwrite)
                {
                    try
                    {
                        File.Delete(destinationFilePath);
                        // Once this is true the finally block skips deleting the temporary file,
                        // even if the move then fails. The temporary file then holds the only copy
                        // of the data.
                        overwritten = true;
                    }
                    catch(Exception _)
                    {
                        // The failure is ignored; File.Move below reports it if the destination still exists.
                    }
                }

                // The same-volume default for the temporary directory keeps this a rename rather
                // than a copy.
                File.Move(temporaryFilePath, destinationFilePath);
                // Clearing the path tells the finally block the move succeeded and there is
                // nothing to delete.
                temporaryFilePath = null;
            }
            finally
            {
                if (temporaryFilePath != null && !overwritten)
                {
                    try
                    {
                        // If move failed, we want to delete temporary file. 
                        File.Delete(temporaryFilePath);
                    }
                    catch (Exception e)
                    {
                        try
                        {
                            // Attempt to delete file failed, it's non-fatal
                            nonFatalExceptionHandler?.Invoke(e);
                        }
                        catch (Exception _) { }
                    }
                }
            }
        }

        /// <summary>
        /// Opens Temporary File.
        /// </summary>
        /// <param name="destinationFilePath"></param>
        /// <param name="temporaryFileDirectory"></param>
        /// <param name="temporaryFileExtension"></param>
        /// <param name="nonFatalExceptionHandler"></param>
        /// <param name="temporaryFilePath"></param>
        /// <param name="retryCount"></param>
        /// <returns></returns>
        /// <exception cref="IOException">Fails to open a temporary file.</exception>
        private static FileStream OpenTemporary(string destinationFilePath, string temporaryFileDirectory, string temporaryFileExtension, NonFatalExceptionHandler nonFatalExceptionHandler, out string temporaryFilePath, int retryCount = 10)
        {
            temporaryFilePath = null;
            // Empty or null means the temporary file goes next to the destination. A root path
            // such as C:\ has no directory name and is rejected.
            if (temporaryFileDirectory == null || string.IsNullOrEmpty(temporaryFileDirectory))
            {
                var directoryPath = Path.GetDirectoryName(destinationFilePath);
                if (string.IsNullOrEmpty(directoryPath))
                {
                    throw new ArgumentException("Failed to get the path of the directory which contains destinationFilePath");
                }
                temporaryFileDirectory = directoryPath;
            }

            for (; ; )
            {
                string temporaryFileName;
                if (string.IsNullOrEmpty(temporaryFileExtension))
                {
                    temporaryFileName = $"{tempFilePrefix}-{Guid.NewGuid().ToString("N")}";
                }
                else
                {
                    temporaryFileName = $"{tempFilePrefix}-{Guid.NewGuid().ToString("N")}.{temporaryFileExtension}";
                }

                var newTemporaryFilePath = PortablePath.Combine(temporaryFileDirectory, temporaryFileName);
                try
                {
                    // CreateNew fails if the name already exists, so an existing file is never
                    // reused or overwritten.
                    var stream = File.Open(newTemporaryFilePath, FileMode.CreateNew, FileAccess.ReadWrite);
                    temporaryFilePath = newTemporaryFilePath;
                    return stream;
                }
                catch (IOException e)
                {
                    try
                    {
                        nonFatalExceptionHandler?.Invoke(e);
                    }
                    catch (Exception _) { }
                }

                // With the default of 10 there are up to 11 attempts in total, each with a fresh
                // GUID.
                if (retryCount <= 0)
                {
                    throw new IOException($"Failed to create an unique temporary file in {temporaryFileDirectory}");
                }
                --retryCount;
            }
        }

        public delegate void NonFatalExceptionHandler(Exception e);

        public delegate void SafeFileSaveDelegate(Stream stream, string temporaryFilePath, string destinationFilePath);
        public delegate void SafeFileSaveZipDelegate(ZipArchive zipArchive, string temporaryFilePath, string destinationFilePath);
    }
}
