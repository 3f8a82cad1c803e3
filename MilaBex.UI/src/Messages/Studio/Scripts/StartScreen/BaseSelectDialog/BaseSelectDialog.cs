/*
 * Pairs the dialog's View and ViewModel message groups; View.View here resolves to this dialog's
 * nested View namespace, not to Scripts.View.
 */
namespace MilaBex.UI.Messages.Studio.Scripts.StartScreen.BaseSelectDialog
{
	using UnityEngine;

	public sealed class BaseSelectDialog
	{
		public View.View View { get; }
		public ViewModel.ViewModel ViewModel { get; }

		public BaseSelectDialog
		(
			View.View View,
			ViewModel.ViewModel ViewModel
		)
		{
			this.View = View;
			this.ViewModel = ViewModel;
		}
	}
}
