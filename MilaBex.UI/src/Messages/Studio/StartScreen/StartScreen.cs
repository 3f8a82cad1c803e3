/*
 * Studio-level start screen messages, reaching the Female, Male and Title strings through
 * BaseSelectDialog.ViewModel.
 */
namespace MilaBex.UI.Messages.Studio.StartScreen
{
	using UnityEngine;

	public sealed class StartScreen
	{
		public BaseSelectDialog.BaseSelectDialog BaseSelectDialog { get; }

		public StartScreen
		(
			BaseSelectDialog.BaseSelectDialog BaseSelectDialog
		)
		{
			this.BaseSelectDialog = BaseSelectDialog;
		}
	}
}
