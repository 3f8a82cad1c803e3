/*
 * Links FaceEditor to its FacePropertyPanel group; the panel object is built first, stored here
 * unchecked, then exposed through a get-only property.
 */
using System.Runtime.CompilerServices;

namespace MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.FaceEditor {
	public sealed class FaceEditor {
		public MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.FaceEditor.FacePropertyPanel.FacePropertyPanel FacePropertyPanel { get; }
		public FaceEditor(MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.FaceEditor.FacePropertyPanel.FacePropertyPanel FacePropertyPanel) {
			this.FacePropertyPanel = FacePropertyPanel;
		}
	}
}
