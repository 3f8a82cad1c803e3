/*
 * Holds one Preset string, assigned once in the constructor with no validation.
 */
using System.Runtime.CompilerServices;

namespace MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.ClothingEditor.ClothingPresetPropertyPanel {
	public sealed class ClothingPresetPropertyPanel {
		public string Preset { get; }
		public ClothingPresetPropertyPanel(string Preset) {
			this.Preset = Preset;
		}
	}
}
