using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using UnityEngine;

// WindowsPlugin以外から参照するな
namespace MilaBex.UI
{
    /// <summary>
    /// プラットフォーム依存のAPI群
    /// </summary>
    public static class WindowsPlugin
    {
        // https://msdn.microsoft.com/en-us/library/windows/desktop/dd145062(v=vs.85).aspx
        const int MONITOR_DEFAULTTONEAREST = 2;

        // https://msdn.microsoft.com/en-us/library/windows/desktop/aa378137(v=vs.85).aspx
        const uint S_OK = 0x00000000;

        /// <summary>
        /// 指定したウィンドウのディスプレイのスケールファクタを取得して返す
        /// 
        /// Supported: Windows 8.1 +
        /// </summary>
        /// <param name="windowHandles">Window Handle List[C# wrapper]</param>
        public static float GetWindowScaleFactor(List<IntPtr> windowHandles)
        {
            // Returns the scale of the first window whose monitor reports one; handles with no
            // monitor, or with a failed or zero result, are skipped.
            foreach (var hwnd in windowHandles)
            {
                // MONITOR_DEFAULTTONEAREST makes windows that are off-screen or spanning monitors
                // still resolve to a monitor.
                var hMonitor = MonitorFromWindow(hwnd, MONITOR_DEFAULTTONEAREST);
                if (hMonitor == IntPtr.Zero)
                {
                    continue;
                }
                uint ret;
                uint dpiX;
                try
                {
                    // Shcore.dll and this export need Windows 8.1 or later; on older systems the
                    // catch blocks fall back to scale 1.
                    ret = GetScaleFactorForMonitor(hMonitor, out dpiX);
                }
                catch (EntryPointNotFoundException exception)
                {
                    // print exception only once per game run to avoid spamming exceptions
                    if (!s_isGetScaleFactorForMonitorEntryPointNotFoundExceptionReported)
                    {
                        Debug.LogException(exception);
                        s_isGetScaleFactorForMonitorEntryPointNotFoundExceptionReported = true;
                    }
                    
                    // A missing entry point affects every window the same, so it returns 1 at once
                    // instead of trying the rest.
                    return 1;
                }
                catch (DllNotFoundException exception)
                {
                    // print exception only once per game run to avoid spamming exceptions
                    if (!s_isGetScaleFactorForMonitorDllNotFoundExceptionReported)
                    {
                        Debug.LogException(exception);
                        s_isGetScaleFactorForMonitorDllNotFoundExceptionReported = true;
                    }

                    return 1;
                }
                // The API reports the scale as a percentage, e.g. 150 becomes 1.5.
                if (ret == S_OK && dpiX > 0)
                {
                    return (float)dpiX / 100f;
                }
            }

            // Reached on an empty list or when no handle yields a scale; 1 means no scaling.
            Debug.LogWarningFormat("Failed to get scale factor for HWND={0}", string.Join(",", windowHandles));
            return 1;
        }

        /// <summary>
        /// Per-run flags so each missing-API error is logged only once however often the scale is
        /// queried.
        /// </summary>
        private static bool s_isGetScaleFactorForMonitorDllNotFoundExceptionReported;
        private static bool s_isGetScaleFactorForMonitorEntryPointNotFoundExceptionReported;

        /// <summary>
        /// 指定したウィンドウハンドルから、MonitorのHandleを取得する
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr MonitorFromWindow(IntPtr hwnd, uint dwFlags);

        /// <summary>
        /// 指定したディスプレイのスケールファクタを返す
        /// 
        /// Supported: Windows 8.1 +
        /// </summary>
        [DllImport("Shcore.dll")]
        private static extern uint GetScaleFactorForMonitor(IntPtr hMon, out uint scale);

        #region File Dialog WinAPI

        /*
         * Reference:
         *  - https://msdn.microsoft.com/en-us/library/windows/desktop/ms646927(v=vs.85).aspx
         *  - http://www.pinvoke.net/default.aspx/comdlg32.getOpenFileName
         */

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct OpenFileName
        {
            /// <summary>
            /// lStructSize must be set to the marshalled size of this struct before a dialog call,
            /// or the call fails.
            /// </summary>
            public int lStructSize;
            public IntPtr hwndOwner;
            public IntPtr hInstance;
            public string lpstrFilter;
            public string lpstrCustomFilter;
            public int nMaxCustFilter;
            public int nFilterIndex;
            /// <summary>
            /// Holds the starting file name on input and the selected path on return; the buffer
            /// should be at least nMaxFile characters.
            /// </summary>
            public string lpstrFile;
            public int nMaxFile;
            public string lpstrFileTitle;
            public int nMaxFileTitle;
            public string lpstrInitialDir;
            public string lpstrTitle;
            public int Flags;
            public short nFileOffset;
            public short nFileExtension;
            public string lpstrDefExt;
            public IntPtr lCustData;
            public IntPtr lpfnHook;
            public string lpTemplateName;
            public IntPtr pvReserved;
            public int dwReserved;
            public int flagsEx;
        }

        /// <summary>
        /// Returns false both when the user cancels and on error; call Marshal.GetLastWin32Error,
        /// which SetLastError enables, to tell them apart.
        /// </summary>
        [DllImport("comdlg32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern bool GetOpenFileName(ref OpenFileName openFileName);

        [DllImport("comdlg32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern bool GetSaveFileName(ref OpenFileName openFileName);

        // Flags
        // - OpenFileName.Flags
        // - https://msdn.microsoft.com/en-us/library/windows/desktop/ms646839(v=vs.85).aspx

        /// <summary>
        /// <para>Hides the read-only check box.</para>
        /// </summary>
        public const int OFN_HIDEREADONLY = 0x00000004;

        /// <summary>
        /// Restores the current directory to its original value if the user changed the directory while searching for files. This flag is ineffective for GetOpenFileName.
        /// </summary>
        public const int OFN_NOCHANGEDIR = 0x00000008;

        /// <summary>
        /// Specifies that the user can type only valid paths and file names.
        /// </summary>
        public const int OFN_PATHMUSTEXIST = 0x00000800;

        /// <summary>
        /// Specifies that the user can type only names of existing files.
        /// </summary>
        public const int OFN_FILEMUSTEXIST = 0x00001000;

        /// <summary>
        /// <para>Causes the Save As dialog box to generate a message box if the selected file already exists.</para>
        /// <para>The user must confirm whether to overwrite the file.</para>
        /// </summary>
        public const int OFN_OVERWRITEPROMPT = 0x00000002;

        #endregion
    }
}
