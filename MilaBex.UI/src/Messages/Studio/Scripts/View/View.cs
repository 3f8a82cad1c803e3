/*
 * Collects the Scripts-level view messages: the body editor button and its transform, the face
 * editor button transform, and the accessory selector popup. Each property is a separate immutable
 * holder, so the three ApplyColorWhenEditing strings can differ and none is derived from another.
 */
namespace MilaBex.UI.Messages.Studio.Scripts.View
{
	using UnityEngine;

	public sealed class View
	{
		public BodyEditorTransitionButton.BodyEditorTransitionButton BodyEditorTransitionButton { get; }
		public BodyEditorTransitionButtonTransform.BodyEditorTransitionButtonTransform BodyEditorTransitionButtonTransform { get; }
		public FaceEditorTransitionButtonTransform.FaceEditorTransitionButtonTransform FaceEditorTransitionButtonTransform { get; }
		public PopupAccessorySelectorScreen.PopupAccessorySelectorScreen PopupAccessorySelectorScreen { get; }

		/// <summary>
		/// Each parameter has its own type, so misordered arguments fail to compile; the references
		/// are stored as given, with no null check.
		/// </summary>
		public View
		(
			BodyEditorTransitionButton.BodyEditorTransitionButton BodyEditorTransitionButton,
			BodyEditorTransitionButtonTransform.BodyEditorTransitionButtonTransform BodyEditorTransitionButtonTransform,
			FaceEditorTransitionButtonTransform.FaceEditorTransitionButtonTransform FaceEditorTransitionButtonTransform,
			PopupAccessorySelectorScreen.PopupAccessorySelectorScreen PopupAccessorySelectorScreen
		)
		{
			this.BodyEditorTransitionButton = BodyEditorTransitionButton; 
			this.BodyEditorTransitionButtonTransform = BodyEditorTransitionButtonTransform;
			this.FaceEditorTransitionButtonTransform = FaceEditorTransitionButtonTransform;
			this.PopupAccessorySelectorScreen = PopupAccessorySelectorScreen; 
		}
	}
}
