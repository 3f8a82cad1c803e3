/*
 * Holds the ApplyColorWhenEditing string for the face editor transition button transform, set once
 * in the constructor.
 */
namespace MilaBex.UI.Messages.Studio.Scripts.View.FaceEditorTransitionButtonTransform
{
	public sealed class FaceEditorTransitionButtonTransform
	{
		public string ApplyColorWhenEditing { get; }

		public FaceEditorTransitionButtonTransform
		(
			string ApplyColorWhenEditing
		)
		{
			this.ApplyColorWhenEditing = ApplyColorWhenEditing; 
		}
	}
}
