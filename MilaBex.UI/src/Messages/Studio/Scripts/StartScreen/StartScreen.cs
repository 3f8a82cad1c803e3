/*
 * Entry point of these start screen messages: StartScreen holds BaseSelectDialog, which holds both
 * View and ViewModel.
 */
namespace MilaBex.UI.Messages.Studio.Scripts.StartScreen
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
