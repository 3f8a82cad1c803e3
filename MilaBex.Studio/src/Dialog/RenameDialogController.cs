/*
 * A Unity rename dialog. Start wires the save and cancel buttons and the name field, fills the
 * labels with localized text, and sets the save button's first state. The save button stays
 * interactable only while the field has text. Pressing save or cancel closes the dialog first,
 * then reports either a ResultConfirm carrying the typed name or a ResultCancel through OnRenamed
 * or OnCancelled.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace MilaBex.Studio.Dialog
{
    class RenameDialogController : DialogController
    {
        [SerializeField] private InputField _nameField = default;
        [SerializeField] private Button _saveButton = default;
        [SerializeField] private Button _cancelButton = default;

        [SerializeField] private Text _dialogTitleLabel = default;
        [SerializeField] private Text _nameLabel = default;
        [SerializeField] private Text _nameAlert = default;
        [SerializeField] private Text _cancelLabel = default;
        [SerializeField] private Text _saveLabel = default;

        /// <summary>
        /// Invoked after CloseDialog, so it runs after any OnDialogClose subscribers and after the
        /// GameObject has been deactivated.
        /// </summary>
        public Action<ResultConfirm> OnRenamed;

        public Action<ResultCancel> OnCancelled;

        internal abstract class Result
        {
        }

        internal sealed class ResultConfirm : Result
        {
            public string NewValue { get; }

            internal ResultConfirm(
              string newValue)
            {
                this.NewValue = newValue;
            }
        }

        internal sealed class ResultCancel : Result
        {
            public ResultCancel() { }
        }

        void Start()
        {
            this._saveButton?.onClick.AddListener(this.OnClickSaveButton);
            this._cancelButton?.onClick.AddListener(this.OnClickCancelButton);

            this._nameField?.onValueChanged.AddListener(this.OnNameFieldTextChanged);

            this._dialogTitleLabel.text = MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.EditorWindowViewModel.Rename;
            this._nameLabel.text = MilaBex.UI.Messages.Messages.Current.RenameDialogController.Name;
            this._cancelLabel.text = MilaBex.UI.Messages.Messages.Current.Common.Cancel;
            this._saveLabel.text = MilaBex.UI.Messages.Messages.Current.RenameDialogController.Save;

            // The field may start empty, so this leaves saving disabled until text is present.
            UpdateSaveButtonEnabled();
        }

        void OnNameFieldTextChanged(string newValue)
        {
            UpdateSaveButtonEnabled();
        }

        void OnClickSaveButton()
        {
            // The text is captured before closing, and the captured value is what reaches
            // OnRenamed.
            var newValue = this._nameField.text;

            this.CloseDialog();
            this.OnRenamed?.Invoke(new ResultConfirm(newValue));
        }

        void OnClickCancelButton()
        {
            this.CloseDialog();
            this.OnCancelled?.Invoke(new ResultCancel());
        }

        void UpdateSaveButtonEnabled()
        {
            // For example, "" gives false and "a" gives true; whitespace-only text still counts as
            // non-empty and enables saving.
            this._saveButton.interactable = !String.IsNullOrEmpty(this._nameField.text);
        }

        public override void CloseDialog()
        {
            base.CloseDialog();


            // Runs after the base close, so the alert label starts empty the next time the dialog
            // opens.
            this._nameAlert.text = "";
        }

        public void SetName(string name)
        {
            // Assigning InputField.text raises onValueChanged, which updates the save button once
            // Start has added the listener.
            this._nameField.text = name;
        }
    }
}
