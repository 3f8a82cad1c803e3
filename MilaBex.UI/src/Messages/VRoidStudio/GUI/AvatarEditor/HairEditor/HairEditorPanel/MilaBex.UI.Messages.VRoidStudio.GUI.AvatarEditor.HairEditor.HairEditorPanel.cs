/*
 * Holds one PresetNameDummy string, set once by the constructor and read-only afterwards.
 */
using System.Runtime.CompilerServices;

namespace MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.HairEditor.HairEditorPanel {
	public sealed class HairEditorPanel {
		public string PresetNameDummy { get; }
		public HairEditorPanel(string PresetNameDummy) {
			this.PresetNameDummy = PresetNameDummy;
		}
	}
}
