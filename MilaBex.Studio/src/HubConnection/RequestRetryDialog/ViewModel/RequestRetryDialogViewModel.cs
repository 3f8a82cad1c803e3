/*
 * View model for a dialog offering to repeat a failed request. Both buttons close it through
 * DismissHandler, and Retry then runs the stored callback.
 */
using System;
using MilaBex.Studio.Dialog.ViewModel;
using MilaBex.Studio.HubConnection.RequestRetryDialog.View;
using MilaBex.UI;
using Xamarin.Forms;

namespace MilaBex.Studio.HubConnection.RequestRetryDialog.ViewModel
{
    public class RequestRetryDialogViewModel : DialogViewModelBase
    {
        private readonly Action _onRetry;

        /// <summary>
        /// A null callback disables the retry button; Retry then only dismisses.
        /// </summary>
        public bool RetryButtonIsActive => _onRetry != null;

        public override DataTemplate DialogTemplate { get; } =
            new DataTemplate(typeof(RequestRetryDialogTransform));

        public RequestRetryDialogViewModel(BindableResources resources, Action onRetry) : base(resources)
        {
            _onRetry = onRetry;
        }

        public void Retry()
        {
            // The dialog is dismissed before the callback runs, so any dialog the callback opens,
            // such as another retry dialog, appears after this one closes.
            DismissHandler?.Invoke();
            _onRetry?.Invoke();
        }

        public void Cancel()
        {
            DismissHandler?.Invoke();
        }
    }
}
