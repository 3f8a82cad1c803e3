/*
 * Code-behind for the base selection dialog, which only loads its markup when constructed.
 */
using MilaBex.Studio.Dialog.View;

namespace MilaBex.Studio.StartScreen.BaseSelectDialog.View {
    public sealed partial class BaseSelectDialogTransform : TitledClosableDialogTransform {
        public BaseSelectDialogTransform() => InitializeComponent();
    }
}
