/*
 * Shows a yes/no confirmation over the save-as dialog when the chosen avatar name already has a
 * save file. SaveAsDialogController calls Show with the name. Yes saves under that name through
 * the save-as dialog and closes both dialogs; No just hides this one. Show has to come before a
 * Yes click, because Yes needs the name that Show stores.
 */
using UnityEngine;
using UnityEngine.UI;
using MilaBex.UI.Messages;

namespace VRoidStudio.GUI.AvatarEditor.SaveAsDialog
{
    class ReplaceAlertDialogController : MonoBehaviour
    {
        [SerializeField] private Text alertMessage;
        [SerializeField] private SaveAsDialogController saveAsDialogController;
        [SerializeField] private Button okButton;
        [SerializeField] private Text okLabel;
        [SerializeField] private Button cancelButton;
        [SerializeField] private Text cancelLabel;

        private string avatarId;

        private void Start()
        {
            okButton?.onClick.AddListener(OnClickOkButton);
            cancelButton?.onClick.AddListener(OnClickCancelButton);
            alertMessage.text = Messages.Current.SaveAsDialogController.ReplaceAlert;
            okLabel.text = Messages.Current.Common.Yes;
            cancelLabel.text = Messages.Current.Common.No;
        }

        private void OnClickOkButton()
        {
            // A null name, whether from a click before Show or from Show(null), throws instead of
            // saving.
            if (avatarId == null) throw new System.Exception("Avatar id is not set yet");

            saveAsDialogController.SaveAsAvatar(avatarId);
            saveAsDialogController.CloseDialog();

            Dismiss();
        }

        private void OnClickCancelButton()
        {
            Dismiss();
        }

        public void Show(string avatarId)
        {
            gameObject.SetActive(true);
            this.avatarId = avatarId;
        }

        private void Dismiss()
        {
            gameObject.SetActive(false);
        }
    }
}
