/*
 * Shows the Windows open and save file dialogs and returns the chosen paths as tasks. The public
 * methods capture the current synchronization context and call a native helper that fills the
 * Win32 dialog structure, runs the dialog and reports through a callback. They then complete a
 * TaskCompletionSource by posting to that context. Returned paths are normalized by FixPath, and
 * cancelling yields an empty array when opening and null when saving.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using StandaloneWindowTitleChanger;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using MilaBex.UI;
using WindowsPlugin = MilaBex.UI.WindowsPlugin;

namespace MilaBex.Studio.Util
{
    public static class FileDialogUtil
    {
        /// <summary>
        /// One filter entry: a display name plus extensions written without the leading "*.", which
        /// ToOpenFileNameFilter adds.
        /// </summary>
        public struct ExtensionFilter
        {
            public string Name;
            public string[] Extensions;

            /// <summary>
            /// Uses the single extension both as the display name and as the only extension.
            /// </summary>
            public ExtensionFilter(string @extension)
                : this(@extension, new[] {@extension})
            {
            }

            public ExtensionFilter(string filterName, params string[] filterExtensions)
            {
                Name = filterName;
                Extensions = filterExtensions;
            }
        }

        internal static async Task<string> OpenFilePanelSingle(string title, string directory,
            IEnumerable<ExtensionFilter> extensionFilters)
        {
            var paths = await OpenFilePanel(title, directory, extensionFilters, false);
            // Null whenever the result is not exactly one path, including after a cancelled
            // dialog.
            return paths.Length != 1 ? null : paths[0];
        }

        public static async Task<string[]> OpenFilePanel(string title, string directory,
            IEnumerable<ExtensionFilter> extensionFilters, bool multiselect)
        {
            var mainThreadContext = SynchronizationContext.Current;
            var taskCompletionSource = new TaskCompletionSource<string[]>();
            // The native helper runs the dialog synchronously and invokes this callback before it
            // returns; the result is then handed over through the context captured above.
            OpenFilePanelNative(title, directory, extensionFilters, multiselect, result =>
            {
                // Note: result maybe null
                mainThreadContext.Post(state => taskCompletionSource.SetResult(result), null);
            });

            var path = await taskCompletionSource.Task;
            if (path == null)
            {
                return new string[0];
            }

            // Null or empty entries are dropped, and each remaining one is normalized by FixPath.
            return path
                .Where(pathlike => !string.IsNullOrEmpty(pathlike))
                .Select(FixPath)
                .ToArray();
        }

        public static async Task<string> SaveFilePanel(string title, string directory, string defaultName,
            IEnumerable<ExtensionFilter> extensionFilters)
        {
            // Characters not allowed in file names are replaced with '_', so "a/b:c" becomes
            // "a_b_c" before it pre-fills the dialog.
            if (defaultName != null) {
                defaultName = new string(defaultName.Select(c =>
                  Path.GetInvalidFileNameChars().Contains(c) ? '_' : c
                ).ToArray());
            }

            var mainThreadContext = SynchronizationContext.Current;
            var taskCompletionSource = new TaskCompletionSource<string>();
            SaveFilePanelNative(title, directory, defaultName, extensionFilters, result =>
            {
                // Note: result may be null or empty
                mainThreadContext.Post(state =>
                {
                    if (string.IsNullOrEmpty(result))
                    {
                        taskCompletionSource.SetResult(null);
                    }
                    else
                    {
                        taskCompletionSource.SetResult(result);
                    }
                }, null);
            });

            var path = await taskCompletionSource.Task;
            if (path == null || string.IsNullOrEmpty(path))
            {
                return null;
            }

            return FixPath(path);
        }

        private static string FixPath(string pathlike)
        {
            if (pathlike.StartsWith("file://"))
            {
                var uri = new Uri(pathlike);
                return Uri.UnescapeDataString(uri.AbsolutePath);
            }

            const string trimTarget = "file:";
            var index = pathlike.IndexOf(trimTarget, StringComparison.OrdinalIgnoreCase);
            if (index >= 0)
            {
                var path = pathlike.Remove(0, index + trimTarget.Length);
                return Uri.UnescapeDataString(path);
            }

            return pathlike;
        }

        private static void OpenFilePanelNative(string title, string directory,
            IEnumerable<ExtensionFilter> extensionFilters, bool multiselect, Action<string[]> callback)
        {
            // Only one file can be returned: a multiselect request just logs a warning and still
            // yields at most one path.
            if (multiselect) Debug.LogWarning("multiselect is not supported");

            // Buffer size in characters, handed to the dialog as nMaxFile; the selected path must
            // fit in it.
            const int maxPathSize = 33000;

            var openFileName = new WindowsPlugin.OpenFileName();
            openFileName.lStructSize = Marshal.SizeOf(openFileName);

            // Note:
            // - https://docs.microsoft.com/en-us/windows/desktop/dlgbox/getopenfilename
            openFileName.hwndOwner = WindowsStandaloneWindowTitle.GetUnityWindowHandles().FirstOrDefault();

            openFileName.lpstrFilter = ToOpenFileNameFilter(extensionFilters);
            // The buffer starts as all null characters, and the result is later read up to the
            // first null.
            openFileName.lpstrFile = new string((char) 0x0000, maxPathSize);
            openFileName.nMaxFile = openFileName.lpstrFile.Length;
            openFileName.lpstrTitle = title;
            var OFN_HIDEREADONLY = 0x00000004;
            var OFN_FILEMUSTEXIST = 0x00001000;
            var OFN_PATHMUSTEXIST = 0x00000800;
            // Hides the read-only checkbox and lets the dialog accept only existing files in
            // existing folders.
            openFileName.Flags = OFN_HIDEREADONLY | OFN_FILEMUSTEXIST | OFN_PATHMUSTEXIST;
            openFileName.lpstrInitialDir = directory;

            // GetOpenFileName can change the process working directory when OFN_NOCHANGEDIR is not
            // set, so the previous directory is restored afterwards.
            var originalDirectory = Environment.CurrentDirectory;
            var success = WindowsPlugin.GetOpenFileName(ref openFileName);
            if (originalDirectory != Environment.CurrentDirectory)
            {
                Directory.SetCurrentDirectory(originalDirectory);
            }

            if (!success)
            {
                // A cancelled or failed dialog reports an empty array, not null.
                callback(new string[0]);
                return;
            }

            var path = new string(openFileName.lpstrFile.TakeWhile(c => c != (char) 0x0000).ToArray());
            callback(new[] {path});
        }

        private static void SaveFilePanelNative(string title, string directory, string defaultName,
            IEnumerable<ExtensionFilter> extensionFilters, Action<string> callback)
        {
            var filterItems = extensionFilters.ToArray();

            const int maxPathSize = 33000;

            var saveFileName = new WindowsPlugin.OpenFileName();
            saveFileName.lStructSize = Marshal.SizeOf(saveFileName);

            // Note:
            // - https://docs.microsoft.com/en-us/windows/desktop/dlgbox/getopenfilename
            saveFileName.hwndOwner = WindowsStandaloneWindowTitle.GetUnityWindowHandles().FirstOrDefault();

            saveFileName.lpstrFilter = ToOpenFileNameFilter(filterItems);
            // The sanitized default name pre-fills the buffer as the suggested file name and is
            // padded with nulls to the full size; a null name leaves the buffer empty.
            saveFileName.lpstrFile = (defaultName ?? "").PadRight(maxPathSize, (char) 0x0000);
            saveFileName.nMaxFile = saveFileName.lpstrFile.Length;
            var OFN_NOCHANGEDIR = 0x00000008;
            var OFN_OVERWRITEPROMPT = 0x00000002;
            // Keeps the working directory unchanged and asks before an existing file is
            // overwritten.
            saveFileName.Flags = OFN_NOCHANGEDIR | OFN_OVERWRITEPROMPT;
            saveFileName.lpstrTitle = title;
            saveFileName.lpstrInitialDir = directory;
            // The first extension of the first filter that has any becomes the default extension,
            // which is appended when the user types none; it is null when no filter has an
            // extension.
            saveFileName.lpstrDefExt = filterItems.SelectMany(filter => filter.Extensions).FirstOrDefault();

            if (!WindowsPlugin.GetSaveFileName(ref saveFileName))
            {
                callback(null);
                return;
            }

            var path = new string(saveFileName.lpstrFile.TakeWhile(c => c != (char) 0x0000).ToArray());
            callback(path);
        }

        /// <summary>
        /// Builds the Win32 filter string. Each filter gives a display text and a pattern list
        /// separated by a null character, entries are joined by nulls, and the whole ends with two
        /// nulls. For example, ExtensionFilter("Images", "png", "jpg") gives "Images
        /// (*.png,*.jpg)\0*.png;*.jpg\0\0".
        /// </summary>
        private static string ToOpenFileNameFilter(IEnumerable<ExtensionFilter> extensionFilters)
        {
            return string.Join("\0", extensionFilters
                                         .Select(extensionFilter =>
                                             $"{extensionFilter.Name} ({string.Join(",", extensionFilter.Extensions.Select(extension => "*." + extension))})\0{string.Join(";", extensionFilter.Extensions.Select(extension => "*." + extension))}")
                                         .ToArray()) + "\0\0";
        }
    }
}
