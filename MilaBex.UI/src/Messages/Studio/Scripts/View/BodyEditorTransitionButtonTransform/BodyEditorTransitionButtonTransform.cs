/*
 * Same shape as BodyEditorTransitionButton but a separate type, so the two ApplyColorWhenEditing
 * values are supplied and stored independently.
 */
namespace MilaBex.UI.Messages.Studio.Scripts.View.BodyEditorTransitionButtonTransform
{
	public sealed class BodyEditorTransitionButtonTransform
	{
		public string ApplyColorWhenEditing { get; }

		public BodyEditorTransitionButtonTransform
		(
			string ApplyColorWhenEditing
		)
		{
			this.ApplyColorWhenEditing = ApplyColorWhenEditing;
		}
	}
}
