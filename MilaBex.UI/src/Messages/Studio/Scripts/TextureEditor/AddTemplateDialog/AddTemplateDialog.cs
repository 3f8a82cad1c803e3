/*
 * Holds the ViewModel for the add-template dialog; the reference is set once and cannot be
 * replaced.
 */
namespace MilaBex.UI.Messages.Studio.Scripts.TextureEditor.AddTemplateDialog
{
	using UnityEngine;

	public sealed class AddTemplateDialog
	{
		public ViewModel.ViewModel ViewModel { get; }

		public AddTemplateDialog
		(
			ViewModel.ViewModel ViewModel
		)
		{
			this.ViewModel = ViewModel;
		}
	}
}
