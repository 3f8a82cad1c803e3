/*
 * Opens an existing directory by launching EXPLORER.EXE with the path. A path that is not an
 * existing directory throws ArgumentException.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace MilaBex.Tools.Transferable
{
    public static class FileBrowserAppUtil
    {
        public static void Open(string path)
        {
            if (Directory.Exists(path) == false)
                throw new ArgumentException($"Path does not exist: {path}");
            
            Process.Start("EXPLORER.EXE", path);
        }
    }
}
