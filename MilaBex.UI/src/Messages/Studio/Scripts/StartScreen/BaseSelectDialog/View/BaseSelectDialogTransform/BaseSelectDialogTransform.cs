/*
 * Holds its own InfoMessage string, independent of the same-named property on the sibling
 * BaseSelectDialog holder.
 */
namespace MilaBex.UI.Messages.Studio.Scripts.StartScreen.BaseSelectDialog.View.BaseSelectDialogTransform
{
	public sealed class BaseSelectDialogTransform
	{ 
		public string InfoMessage { get; }

		public BaseSelectDialogTransform
		(
			string InfoMessage
		)
		{
			this.InfoMessage = InfoMessage;
		}
	}
}
