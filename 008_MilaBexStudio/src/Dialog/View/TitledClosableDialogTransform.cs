using MilaBex.Studio.Dialog.ViewModel;

namespace MilaBex.Studio.Dialog.View
{
    public abstract partial class TitledClosableDialogTransform
    {
        public TitledClosableDialogTransform()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Invokes the dismiss handler of the bound dialog view model; a missing handler makes the
        /// close click do nothing.
        /// </summary>
        protected virtual void OnClickClose()
        {
            ((DialogViewModelBase) BindingContext).DismissHandler?.Invoke();
        }
    }
}
