/*
 * Bundles the two InfoMessage holders for this dialog; BaseSelectDialog.BaseSelectDialog resolves
 * to the nested View.BaseSelectDialog type, not the enclosing dialog class, and nothing keeps the
 * two messages equal.
 */
namespace MilaBex.UI.Messages.Studio.Scripts.StartScreen.BaseSelectDialog.View
{
	using UnityEngine;

	public sealed class View
	{ 
		public BaseSelectDialog.BaseSelectDialog BaseSelectDialog { get; }
		public BaseSelectDialogTransform.BaseSelectDialogTransform BaseSelectDialogTransform { get; }

		public View
		(
			BaseSelectDialog.BaseSelectDialog BaseSelectDialog,
			BaseSelectDialogTransform.BaseSelectDialogTransform BaseSelectDialogTransform
		)
		{
			this.BaseSelectDialog = BaseSelectDialog;
			this.BaseSelectDialogTransform = BaseSelectDialogTransform;
		}
	}
}
