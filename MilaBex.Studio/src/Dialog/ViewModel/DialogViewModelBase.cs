/*
 * State shared by every dialog view model: a bindable title, a close-button flag, the data
 * template that renders the dialog, and two hooks. DismissHandler is installed through
 * SetDismissHandlerByProvider and asks the provider to close the dialog. DismissCallback is set by
 * the dialog's owner and run by the provider after the dialog leaves the modal slot.
 */
using System;

namespace MilaBex.Studio.Dialog.ViewModel
{
    public abstract class DialogViewModelBase : MilaBex.UI.ViewModelBase
    {
        private string _title;
        public System.Action DismissHandler { get; private set; }
        public abstract Xamarin.Forms.DataTemplate DialogTemplate { get; }

        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        private bool _showCloseButtonIfAvailable;
        public bool ShowCloseButtonIfAvailable
        {
            get => _showCloseButtonIfAvailable;
            protected set
            {
                _showCloseButtonIfAvailable = value;
                OnPropertyChanged(nameof(ShowCloseButtonIfAvailable));
            }
        }

        /// <summary>
        /// The provider invokes this for the modal slot only; queued notifications never trigger
        /// it.
        /// </summary>
        public Action DismissCallback { get; set; }

        protected DialogViewModelBase(MilaBex.UI.BindableResources resources) : base(resources)
        {
        }

        public void SetDismissHandlerByProvider(Action dismissHandler)
        {
            this.DismissHandler = dismissHandler;
            OnPropertyChanged(nameof(DismissHandler));
        }

        public void InvokeDismissCallbackByProvider()
        {
            // Exceptions are logged rather than propagated, because the provider calls this from
            // the end of its Dialog setter.
            try
            {
                this.DismissCallback?.Invoke();
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogException(e);
            }
        }
    }
}
