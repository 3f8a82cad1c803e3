/*
 * Shows a message by activating its game object, and clears and hides it when the OK button is
 * clicked; calling Show while visible replaces the text.
 */
using UnityEngine;
using MilaBex.UI.Messages;
using UnityEngine.UI;

namespace VRoidStudio.GUI.AvatarEditor.AlertDialog
{
    /// <summary>
    /// メッセージ表示のダイアログ
    /// </summary>
    class AlertDialogController : MonoBehaviour
    {
        /// <summary>
        /// Must be assigned in the Inspector, since Show and Dismiss both write to it.
        /// </summary>
        [SerializeField] private Text alertMessage;

        public void OnClickOkButton()
        {
            this.Dismiss();
        }

        public void Show(string message)
        {
            this.gameObject.SetActive(true);
            this.alertMessage.text = message;
        }

        void Dismiss()
        {
            this.gameObject.SetActive(false);
            this.alertMessage.text = "";
        }
    }
}
