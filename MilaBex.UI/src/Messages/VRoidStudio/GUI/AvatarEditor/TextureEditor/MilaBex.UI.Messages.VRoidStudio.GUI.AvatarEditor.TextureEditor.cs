/*
 * ColorSelector carries HashCharacter and ParameterConfigPanel carries the Parameter label; both
 * are set once here and cannot be replaced afterwards.
 */
using System.Runtime.CompilerServices;

namespace MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.TextureEditor {
	/// <summary>
	/// Holds the texture editor text for the color selector and the parameter panel.
	/// </summary>
	public sealed class TextureEditor {
		public MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.TextureEditor.ColorSelector.ColorSelector ColorSelector { get; }
		public MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.TextureEditor.ParameterConfigPanel.ParameterConfigPanel ParameterConfigPanel { get; }
		public TextureEditor(MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.TextureEditor.ColorSelector.ColorSelector ColorSelector, MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.TextureEditor.ParameterConfigPanel.ParameterConfigPanel ParameterConfigPanel) {
			// The two arguments differ in type, so passing them in the wrong order fails to
			// compile.
			this.ColorSelector = ColorSelector;
			this.ParameterConfigPanel = ParameterConfigPanel;
		}
	}
}
