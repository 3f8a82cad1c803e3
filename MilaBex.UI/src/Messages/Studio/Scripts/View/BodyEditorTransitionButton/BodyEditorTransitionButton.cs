/*
 * Holds one ApplyColorWhenEditing string, fixed at construction; the sibling Transform holder
 * stores its own value.
 */
namespace MilaBex.UI.Messages.Studio.Scripts.View.BodyEditorTransitionButton
{
	public sealed class BodyEditorTransitionButton
	{
		public string ApplyColorWhenEditing { get; }

		public BodyEditorTransitionButton
		(
			string ApplyColorWhenEditing
		)
		{
			this.ApplyColorWhenEditing = ApplyColorWhenEditing;
		}
	}
}
