/*
 * Code-behind for the migration panel. Each click handler casts BindingContext to
 * MigrationPanelViewModel and forwards the click to the matching view-model action, so the
 * migration work itself lives in the view model.
 */
using UnityEngine;
using MilaBex.Tools.Transferable.ViewModel;
using Xamarin.Forms.Xaml;

namespace MilaBex.Tools.Transferable.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public sealed partial class MigrationPanelTransform
    {
        public MigrationPanelTransform()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The cast expects the binding context to already be a MigrationPanelViewModel. Any other
        /// type throws InvalidCastException, and a null context throws when the method is called.
        /// </summary>
        public void OnClickOpenBetaTransferableSourceDirectory()
            => ((MigrationPanelViewModel) BindingContext).OpenBetaTransferableSourceDirectory();

        public void OnClickExecuteBetaToV1Migration()
            => ((MigrationPanelViewModel) BindingContext).ExecuteBetaToV1Migration();

        public void OnClickExecuteScaffolding()
            => ((MigrationPanelViewModel) BindingContext).ExecuteScaffolding();
    }
}
