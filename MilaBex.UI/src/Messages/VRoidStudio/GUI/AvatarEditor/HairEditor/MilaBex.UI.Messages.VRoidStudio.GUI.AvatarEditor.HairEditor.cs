/*
 * Links HairEditor to its HairEditorPanel group; the panel is built first, stored here without a
 * null check, then exposed through a get-only property.
 */
using System.Runtime.CompilerServices;

namespace MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.HairEditor {
	public sealed class HairEditor {
		public MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.HairEditor.HairEditorPanel.HairEditorPanel HairEditorPanel { get; }
		public HairEditor(MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.HairEditor.HairEditorPanel.HairEditorPanel HairEditorPanel) {
			this.HairEditorPanel = HairEditorPanel;
		}
	}
}
