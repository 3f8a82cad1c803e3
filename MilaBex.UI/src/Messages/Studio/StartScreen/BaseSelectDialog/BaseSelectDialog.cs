/*
 * Holds only a ViewModel, unlike the Scripts-level BaseSelectDialog, which also carries a View.
 */
namespace MilaBex.UI.Messages.Studio.StartScreen.BaseSelectDialog
{
	using UnityEngine;

	public sealed class BaseSelectDialog
	{
		public ViewModel.ViewModel ViewModel { get; }

		public BaseSelectDialog
		(
			ViewModel.ViewModel ViewModel
		)
		{
			this.ViewModel = ViewModel;
		}
	}
}
