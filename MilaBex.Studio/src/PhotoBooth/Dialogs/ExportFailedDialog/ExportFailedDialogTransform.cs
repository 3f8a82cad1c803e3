/*
 * Code-behind for the export-failed dialog view, whose layout is loaded from XAML.
 */
using JetBrains.Annotations;
using MilaBex.Studio.Dialog.View;
using MilaBex.UI;
using MilaBex.UI.Messages;
using MilaBex.UI.Messages.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MilaBex.Studio.PhotoBooth.Dialogs.ExportFailedDialog
{
    public partial class ExportFailedDialogTransform : TitledClosableDialogTransform
    {
        public ExportFailedDialogTransform()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Casts the binding context to this dialog's view model, so it must be bound to one; the
        /// OK button only dismisses the dialog.
        /// </summary>
        private void OnClickOKButton()
        {
            var vm = (ViewModel)BindingContext;

            vm.Dismiss();
        }
        
        [PublicAPI]
        private void __InitComponentRuntime()
        {
            this.LoadFromXaml(typeof(ExportFailedDialogTransform));
        }
    }
}
