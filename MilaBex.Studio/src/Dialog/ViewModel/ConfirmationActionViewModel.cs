/*
 * View model for one button of a confirmation dialog. It carries the label and style, and when the
 * button is pressed it runs the caller's callback with the owning dialog, then the dialog's
 * DismissHandler. The dialog is held through a weak reference, so a press does nothing once that
 * dialog has been collected.
 */
using System;
using UnityEngine;

namespace MilaBex.Studio.Dialog.ViewModel
{
    public sealed class ConfirmationActionViewModel : MilaBex.UI.ViewModelBase
    {
        /// <summary>
        /// Weak, so a button never keeps its dialog alive, while the dialog holds these actions in
        /// an array.
        /// </summary>
        private readonly WeakReference<ConfirmationDialogViewModelBase> _dialog;
        private readonly Action<ConfirmationDialogViewModelBase> _callback;

        public string TranslatedText { get; }
        public ConfirmationDialogButtonType ButtonType { get; }

        public ConfirmationActionViewModel(
            MilaBex.UI.BindableResources resources,
            WeakReference<ConfirmationDialogViewModelBase> dialog,
            string translatedText,
            Action<ConfirmationDialogViewModelBase> callback,
            ConfirmationDialogButtonType buttonType) : base(resources)
        {
            this._dialog = dialog;
            this._callback = callback;

            this.TranslatedText = translatedText;
            this.ButtonType = buttonType;
        }

        public enum ConfirmationDialogButtonType
        {
            Primitive,
            Default,
            Assertive,
            AssertiveLink
        }

        public void InvokeCallback()
        {

            if (this._dialog.TryGetTarget(out var dialog))
            {
                try
                {
                    // A null callback, as used for plain cancel buttons, skips straight to
                    // dismissal.
                    this._callback?.Invoke(dialog);
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogException(e);
                }

                // This has its own try block, so a throwing callback still lets the dialog be
                // dismissed.
                try
                {
                    dialog.DismissHandler?.Invoke();
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogException(e);
                }
            }
        }
    }
}
