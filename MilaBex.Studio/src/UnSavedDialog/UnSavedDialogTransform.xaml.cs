/*
 * Code-behind for the unsaved-changes dialog view. It derives from the shared confirmation dialog
 * view and builds its content from the XAML bound to this type.
 */
using Xamarin.Forms.Xaml;
using MilaBex.Studio.Dialog.View;

namespace MilaBex.Studio.UnSavedDialog
{
    public partial class UnSavedDialogTransform : ConfirmationDialogTransform
    {
        public UnSavedDialogTransform()
        {
            InitializeComponent();
        }

        #region UIXMLGEN-START  -- 以下、自動生成コード --

        private void __InitComponentRuntime()
        {
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml((global::MilaBex.Studio.UnSavedDialog.UnSavedDialogTransform)this, typeof(global::MilaBex.Studio.UnSavedDialog.UnSavedDialogTransform));
        }
        #endregion UIXMLGEN-END -- 自動生成コード ここまで --
    }
}
