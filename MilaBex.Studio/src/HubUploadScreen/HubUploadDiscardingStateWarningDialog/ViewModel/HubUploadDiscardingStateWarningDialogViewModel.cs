/*
 * Confirmation dialog view model whose Exit and Cancel both dismiss the dialog; only Exit then
 * runs the callback given to the constructor.
 */
using System;
using MilaBex.Studio.Dialog.ViewModel;
using MilaBex.UI;
using Xamarin.Forms;
using View = MilaBex.Studio.HubUploadScreen.HubUploadDiscardingStateWarningDialog.View;

namespace MilaBex.Studio.HubUploadScreen.HubUploadDiscardingStateWarningDialog.ViewModel
{
	public class HubUploadDiscardingStateWarningDialogViewModel : DialogViewModelBase
	{
		public override DataTemplate DialogTemplate { get; } = new DataTemplate(typeof(View.HubUploadDiscardingStateWarningDialogTransform));

		private readonly System.Action _onExit;

		public HubUploadDiscardingStateWarningDialogViewModel(BindableResources resources, System.Action onExit) : base(resources)
		{
			Title = Messages.V1.Studio.HubUploadScreen.HubUploadDiscardingStateWarningDialog.ViewModel.HubUploadDiscardingStateWarningDialogViewModel.Title;
			_onExit = onExit;
		}

		public void Exit()
		{
			// Dismissal runs before _onExit, and a null DismissHandler is skipped, so the callback
			// still runs.
			DismissHandler?.Invoke();
			_onExit();
		}

		public void Cancel()
		{
			DismissHandler?.Invoke();
		}
	}
}
