/*
 * Drives a rename dialog. On Start it hooks up the buttons and the field and localizes the labels,
 * and from then on the save button is enabled only while the name field holds text. Save or cancel
 * first invokes the matching callback and then closes the dialog. Callers set the starting text
 * with SetName and subscribe to OnRenamed or OnCancelled.
 */
using UnityEngine;
using UnityEngine.UI;
using MilaBex.UI;
using MilaBex.UI.Messages;

namespace VRoidStudio.GUI.AvatarEditor.RenameDialog
{
    class RenameDialogController : DialogController
    {
        [SerializeField] InputField nameField = null;
        [SerializeField] Button saveButton = null;
        [SerializeField] Button cancelButton = null;
        [SerializeField] Text dialogTitleLabel = null;
        [SerializeField] Text nameLabel = null;
        [SerializeField] Text nameAlert = null;
        [SerializeField] Text cancelLabel = null;
        [SerializeField] Text saveLabel = null;

        public System.Action<string> OnRenamed;
        public System.Action OnCancelled;

        void Start()
        {
            saveButton?.onClick.AddListener(OnClickSaveButton);
            cancelButton?.onClick.AddListener(OnClickCancelButton);
            nameField?.onValueChanged.AddListener(OnNameFieldTextChanged);

            dialogTitleLabel.text = Messages.Current.GUI.AvatarEditor.EditorWindowViewModel.Rename;
            nameLabel.text = Messages.Current.RenameDialogController.Name;
            cancelLabel.text = Messages.Current.Common.Cancel;
            saveLabel.text = Messages.Current.RenameDialogController.Save;

            // Sets the button state for text that is already present, because a SetName call made
            // before Start runs before the change listener exists.
            UpdateSaveButtonEnabled();
        }

        void OnNameFieldTextChanged(string newValue)
        {
            UpdateSaveButtonEnabled();
        }

        void OnClickSaveButton()
        {
            // The callback runs before CloseDialog, so it receives the text exactly as entered.
            OnRenamed?.Invoke(nameField.text);
            CloseDialog();
        }

        void OnClickCancelButton()
        {
            OnCancelled?.Invoke();
            CloseDialog();
        }

        void UpdateSaveButtonEnabled()
        {
            saveButton.interactable = !string.IsNullOrEmpty(nameField.text);
        }

        public override void CloseDialog()
        {
            base.CloseDialog();
            // The alert is cleared after closing, so a reopened dialog starts without it.
            nameAlert.text = "";
        }

        public void SetName(string name)
        {
            nameField.text = name;
        }
    }
}
