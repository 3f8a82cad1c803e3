/*
 * Wraps the BaseSelectDialogViewModel reference; the Man, SelectBase and Woman strings are read
 * through this object's single property.
 */
namespace MilaBex.UI.Messages.Studio.Scripts.StartScreen.BaseSelectDialog.ViewModel
{
	using UnityEngine;

	public sealed class ViewModel
	{
		public BaseSelectDialogViewModel.BaseSelectDialogViewModel BaseSelectDialogViewModel { get; }

		public ViewModel
		( 
			BaseSelectDialogViewModel.BaseSelectDialogViewModel BaseSelectDialogViewModel
		)
		{
			this.BaseSelectDialogViewModel = BaseSelectDialogViewModel;
		}
	}
}
