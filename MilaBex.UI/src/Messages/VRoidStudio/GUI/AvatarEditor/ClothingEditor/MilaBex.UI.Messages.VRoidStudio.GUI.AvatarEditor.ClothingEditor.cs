/*
 * Immutable link from ClothingEditor to its ClothingPresetPropertyPanel group; the child must be
 * built first, since the constructor only stores the passed reference, unchecked for null.
 */
using System.Runtime.CompilerServices;

namespace MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.ClothingEditor {
	public sealed class ClothingEditor {
		public MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.ClothingEditor.ClothingPresetPropertyPanel.ClothingPresetPropertyPanel ClothingPresetPropertyPanel { get; }
		public ClothingEditor(MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.ClothingEditor.ClothingPresetPropertyPanel.ClothingPresetPropertyPanel ClothingPresetPropertyPanel) {
			this.ClothingPresetPropertyPanel = ClothingPresetPropertyPanel;
		}
	}
}
