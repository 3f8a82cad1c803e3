/*
 * Dialog view whose export and cancel buttons hand off to the VRMExportSettingsDialogViewModel
 * held in BindingContext.
 */
namespace VRoidStudio.PhotoBooth.Export.VRMExportSettingsDialog.View {
	public sealed partial class VRMExportSettingsDialogTransform : MilaBex.Studio.Dialog.View.TitledClosableDialogTransform {
		public VRMExportSettingsDialogTransform ()
		{
			InitializeComponent();
		}

		/// <summary>
		/// BindingContext must already hold a VRMExportSettingsDialogViewModel before a click, or
		/// the cast throws.
		/// </summary>
		public void OnClickExportButton ()
		{
			((VRoidStudio.PhotoBooth.Export.VRMExportSettingsDialog.ViewModel.VRMExportSettingsDialogViewModel)BindingContext).Export();
		}

		void OnClickCancelButton ()
		{
			((VRoidStudio.PhotoBooth.Export.VRMExportSettingsDialog.ViewModel.VRMExportSettingsDialogViewModel)BindingContext).Cancel();
		}
	}
}
