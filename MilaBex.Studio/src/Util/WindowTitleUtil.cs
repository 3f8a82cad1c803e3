/*
 * Sets the standalone window title to the product name and version, optionally followed by the
 * open file's name and an unsaved marker.
 */
using System.IO;
using StandaloneWindowTitleChanger;
using UnityEngine;
using MilaBex.UI.Messages;

namespace MilaBex.Studio.Util
{
    static class WindowTitleUtil
    {
        private static string AppName => Application.productName + " " + Application.version;

        internal static void Update(string path, bool unSaved)
        {
            var title = AppName + " - ";
            // A path "C:/work/model.vsfx" with unsaved changes gives "AppName - model.vsfx*";
            // without a path, the localized untitled text is used instead of a file name.
            title +=  path != null ? Path.GetFileName(path) : Messages.Current.WindowTitle.Untitled;
            if (unSaved)
            {
                title += "*";
            }

            Change(title);
        }

        internal static void Update()
        {
            Change(AppName);
        }

        private static void Change(string title)
        {
            try
            {
                StandaloneWindowTitle.Change(title);
            }
            catch (StandaloneWindowTitleChangeException e)
            {
                // Missing-window and external-process failures only produce a warning, and any
                // other cause is logged as an exception; none of them propagates to the caller.
                switch (e.Cause)
                {
                    case StandaloneWindowTitleChangeException.Error.WindowNotFoundError:
                    case StandaloneWindowTitleChangeException.Error.ExternalProcessError:
                        Debug.LogWarningFormat("Failed to change window title: {0}", e.Message);
                        break;
                    default:
                        Debug.LogException(e);
                        break;
                }
            }
        }
    }
}
