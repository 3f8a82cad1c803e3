/*
 * Holds one PresetNameDummy string, set once by the constructor and read-only afterwards.
 */
using System.Runtime.CompilerServices;

namespace MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.FaceEditor.FacePropertyPanel {
	public sealed class FacePropertyPanel {
		public string PresetNameDummy { get; }
		public FacePropertyPanel(string PresetNameDummy) {
			this.PresetNameDummy = PresetNameDummy;
		}
	}
}
