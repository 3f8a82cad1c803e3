/*
 * Collects an avatar name and saves the avatar under it, routing name clashes through a replace
 * confirmation. Start wires the buttons and the text field and fills in the localized labels;
 * after that, each edit re-checks whether the save button may be used. Clicking save validates the
 * name. It then either saves and closes at once or, if a save file with that name exists, hands
 * the name to the replace alert, which does the same save and close on confirmation.
 */
using MilaBex.Studio.Saving;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace VRoidStudio.GUI.AvatarEditor.SaveAsDialog
{
    partial class SaveAsDialogController : DialogController
    {
        [SerializeField] private InputField avatarNameField;
        [SerializeField] private Button saveButton;
        [SerializeField] private Button cancelButton;
        [SerializeField] private ReplaceAlertDialogController replaceAlertDialogController;
        public Text dialogTitleLabel;
        public Text avatarNameLabel;
        public Text avatarNameAlert;
        public Text cancelLabel;
        public Text saveLabel;

        private void Start()
        {
            saveButton?.onClick.AddListener(OnClickSaveButton);
            cancelButton?.onClick.AddListener(OnClickCancelButton);
            avatarNameField?.onValueChanged.AddListener(OnAvatarNameValueChanged);
            dialogTitleLabel.text = MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.EditorWindowViewModel.SaveAs;
            avatarNameLabel.text = MilaBex.UI.Messages.Messages.Current.SaveAsDialogController.AvatarName;
            cancelLabel.text = MilaBex.UI.Messages.Messages.Current.Common.Cancel;
            saveLabel.text = MilaBex.UI.Messages.Messages.Current.SaveAsDialogController.Save;

            // Sets the initial button state, because onValueChanged fires only on later edits; an
            // empty field starts with save disabled.
            UpdateSaveButtonEnabled();
        }

        private void OnClickSaveButton()
        {
            var avatarName = avatarNameField.text;

            if (!AvatarNameValidationUtil.CheckName(avatarName))
            {
                avatarNameAlert.text = MilaBex.UI.Messages.Messages.Current.Common.AvatarNameError;
                // A rejected name leaves the dialog open with the error text shown, and the text
                // stays until CloseDialog clears it.
                return;
            }
            
            if (SavingManager.Instance.PathInfo.CheckAvatarSaveFileExists(avatarName))
            {
                replaceAlertDialogController.Show(avatarName);
            }
            else
            {
                SaveAsAvatar(avatarName);
                CloseDialog();
            }
        }

        private void OnClickCancelButton()
        {
            CloseDialog();
        }

        private void OnAvatarNameValueChanged(string newValue)
        {
            UpdateSaveButtonEnabled();
        }

        private void UpdateSaveButtonEnabled()
        {
            // Whitespace-only input such as "   " disables save; the full name check runs only
            // when save is clicked.
            saveButton.interactable = !string.IsNullOrWhiteSpace(avatarNameField.text);
        }

        public override void CloseDialog()
        {
            base.CloseDialog();
            // Cleared after the base close, so a reopened dialog shows no stale error.
            avatarNameAlert.text = "";
        }
    }
}
