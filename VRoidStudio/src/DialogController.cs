/*
 * Shows a dialog by activating its GameObject and hides it by deactivating it, raising
 * OnDialogClose on close; both methods are virtual, so subclasses can extend them.
 */
using UnityEngine;

namespace VRoidStudio
{
    internal class DialogController : MonoBehaviour
    {
        public event OnDialogCloseHandler OnDialogClose;

        /// <summary>
        /// Open dialog
        /// </summary>
        public virtual void OpenDialog()
        {
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Close dialog
        /// </summary>
        public virtual void CloseDialog()
        {
            // Raised before deactivation, so handlers run while the dialog is still active; with
            // no subscribers only the deactivation happens.
            OnDialogClose?.Invoke();
            gameObject.SetActive(false);
        }

        public delegate void OnDialogCloseHandler();
    }
}
