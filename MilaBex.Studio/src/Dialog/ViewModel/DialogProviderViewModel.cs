/*
 * Keeps two independent places for dialogs: one modal Dialog that replaces whatever was shown
 * before, and a first-in-first-out queue of notifications of which only the head is exposed. Each
 * dialog placed here receives a dismiss handler that routes back to this provider, so invoking it
 * clears the modal slot or pops the queue. Replacing or clearing the modal dialog detaches the old
 * one, raises change notifications for Dialog and Dialogs, and only then runs the old dialog's
 * DismissCallback.
 */
using System;
using System.Collections.Generic;

namespace MilaBex.Studio.Dialog.ViewModel
{
    public sealed class DialogProviderViewModel : MilaBex.UI.ViewModelBase, IDialogProvider
    {
        private DialogViewModelBase _dialog;

        public MilaBex.UI.SafeArea SafeArea { get; }

        public DialogViewModelBase Dialog
        {
            get => _dialog;
            private set
            {
                // The order matters. The old dialog loses its handler before the new one gets one,
                // so a late press on the old dialog cannot dismiss the new one. The old dialog's
                // DismissCallback runs last, after bindings already see the new state.
                var oldDialog = this._dialog;
                if (oldDialog != null)
                {
                    oldDialog.SetDismissHandlerByProvider(null);
                }

                _dialog = value;

                if (this._dialog != null)
                {
                    this._dialog.SetDismissHandlerByProvider(this._dismissHandler);
                }
                OnPropertyChanged(nameof(Dialog));
                OnPropertyChanged(nameof(Dialogs));

                if (oldDialog != null)
                {
                    oldDialog.InvokeDismissCallbackByProvider();
                }
            }
        }

        /// <summary>
        /// Exposes the single slot as a collection with zero or one element, for list-style
        /// bindings.
        /// </summary>
        public System.Collections.Generic.IReadOnlyCollection<DialogViewModelBase> Dialogs => (this.Dialog != null) ? new DialogViewModelBase[] { this.Dialog } : new DialogViewModelBase[] { };

        /// <summary>
        /// Notifications queue independently of Dialog, and both properties below expose only the
        /// head, so the next notification appears only after DismissNotification.
        /// </summary>
        private readonly System.Collections.Generic.Queue<DialogViewModelBase> _notificationDialogs;
        public DialogViewModelBase ActiveNotificationDialog => (this._notificationDialogs.Count == 0) ? null : this._notificationDialogs.Peek();
        public System.Collections.Generic.IReadOnlyCollection<DialogViewModelBase> NotificationDialogs => (this._notificationDialogs.Count == 0) ? new DialogViewModelBase[] { } : new DialogViewModelBase[] { this._notificationDialogs.Peek() };

        private readonly System.Action _dismissHandler;
        private readonly System.Action _notificationDismissHandler;

        /// <summary>
        /// Captures only a weak reference, so handlers stored on dialogs never keep the provider
        /// alive; if the provider is gone, the call just logs a warning.
        /// </summary>
        private static Action CreateDismissAction(WeakReference<DialogProviderViewModel> weakSelf)
        {
            return new System.Action(() =>
            {
                if (!weakSelf.TryGetTarget(out var self))
                {
                    UnityEngine.Debug.LogWarning("Dismiss action invoked, but DialogProviderViewModel is already freed");
                    return;
                }
                self.Dismiss();
            });
        }

        private static Action CreateNotificationDismissAction(WeakReference<DialogProviderViewModel> weakSelf)
        {
            return new System.Action(() =>
            {
                if (!weakSelf.TryGetTarget(out var self))
                {
                    UnityEngine.Debug.LogWarning("Dismiss action invoked, but DialogProviderViewModel is already freed");
                    return;
                }
                self.DismissNotification();
            });
        }

        public DialogProviderViewModel(MilaBex.UI.BindableResources resources, MilaBex.UI.SafeArea safeArea) : base(resources)
        {
            this.SafeArea = safeArea;
            this._dismissHandler = CreateDismissAction(new System.WeakReference<DialogProviderViewModel>(this));
            this._notificationDialogs = new Queue<DialogViewModelBase>();
            this._notificationDismissHandler = CreateNotificationDismissAction(new System.WeakReference<DialogProviderViewModel>(this));
        }

        public void Show(DialogViewModelBase dialogViewModel)
        {
            this.Dialog = dialogViewModel;
        }

        public void Dismiss()
        {
            this.Dialog = null;
        }

        public void ShowNotification(DialogViewModelBase dialogViewModel)
        {
            // Every queued dialog gets the same handler, and that handler always removes the
            // current head, whichever dialog invoked it.
            dialogViewModel.SetDismissHandlerByProvider(this._notificationDismissHandler);
            this._notificationDialogs.Enqueue(dialogViewModel);
            OnPropertyChanged(nameof(ActiveNotificationDialog));
            OnPropertyChanged(nameof(NotificationDialogs));
        }

        public void DismissNotification()
        {
            // An unbalanced dismiss is logged as an exception rather than thrown, and it leaves
            // the queue unchanged.
            if (_notificationDialogs.Count == 0)
            {
                UnityEngine.Debug.LogException(new System.InvalidOperationException("DismissNotification is called, but notification dialog queue is empty"));
                return;
            }

            // The handler is detached before dequeuing, so the removed dialog cannot pop a later
            // notification. Unlike the modal slot, no DismissCallback runs here.
            _notificationDialogs.Peek().SetDismissHandlerByProvider(null);
            _notificationDialogs.Dequeue();
            OnPropertyChanged(nameof(ActiveNotificationDialog));
            OnPropertyChanged(nameof(NotificationDialogs));
        }
    }
}
