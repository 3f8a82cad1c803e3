using StandaloneWindowTitleChanger;
using UnityEngine;

namespace VRoidStudio.Application
{
    /// <summary>
    /// The player window's title: the product and its version, with '*' while the avatar has
    /// unsaved changes.
    /// </summary>
    internal static class WindowTitle
    {
        public static void UpdateAvatarEditorTitle()
        {
            var title = UnityEngine.Application.productName + " " + UnityEngine.Application.version;
            if (UnsavedManager.Unsaved)
            {
                title += "*";
            }

            try
            {
                StandaloneWindowTitle.Change(title);
            }
            catch (StandaloneWindowTitleChangeException e)
            {
                Debug.LogException(e);
            }
        }
    }
}
