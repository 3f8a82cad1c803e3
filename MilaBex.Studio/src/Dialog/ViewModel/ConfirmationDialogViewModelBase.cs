/*
 * Base class for confirmation dialogs. It turns the caller's ConfirmationAction descriptions into
 * action view models, keeping their order, and points each one back at this dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MilaBex.Studio.Dialog.ViewModel
{
    public abstract class ConfirmationDialogViewModelBase : DialogViewModelBase
    {
        private readonly ConfirmationActionViewModel[] _dialogActions;
        public System.Collections.Generic.IReadOnlyCollection<ConfirmationActionViewModel> DialogActions => this._dialogActions;

        protected ConfirmationDialogViewModelBase(
            MilaBex.UI.BindableResources resources,
            IEnumerable<ConfirmationAction> dialogActions) : base(resources)
        {
            // Every action shares one weak reference. ToArray builds the instances once, so
            // DialogActions always returns the same objects.
            var weakSelf = new WeakReference<ConfirmationDialogViewModelBase>(this);
            this._dialogActions = dialogActions
                .Select(ca =>
                    new ConfirmationActionViewModel(
                        resources,
                        weakSelf,
                        ca.TranslatedText,
                        ca.Callback,
                        ca.ButtonType)
                    ).ToArray();
        }
    }
}
