/*
 * Code-behind for the settings panel. Its click handlers cast BindingContext to
 * SettingsPanelViewModel and forward the call to open the matching directory.
 */
using UnityEngine;
using MilaBex.Tools.Transferable.ViewModel;
using Xamarin.Forms.Xaml;

namespace MilaBex.Tools.Transferable.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public sealed partial class SettingsPanelTransform
    {
        public SettingsPanelTransform()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each handler assumes the binding context is a SettingsPanelViewModel. Another type
        /// throws InvalidCastException, and a null context throws when the method is invoked.
        /// </summary>
        private void OnClickOpenSharedDataDirectory()
            => ((SettingsPanelViewModel) BindingContext).OpenSharedDataDirectory();

        private void OnClickOpenTransferableSourceDirectory()
            => ((SettingsPanelViewModel) BindingContext).OpenTransferableSourceDirectory();

        private void OnClickOpenDestinationDirectory()
            => ((SettingsPanelViewModel) BindingContext).OpenDestinationDirectory();
    }
}
