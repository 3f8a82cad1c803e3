/*
 * Holds one Parameter string, assigned once by the constructor with no validation.
 */
using System.Runtime.CompilerServices;

namespace MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.TextureEditor.ParameterConfigPanel {
	public sealed class ParameterConfigPanel {
		public string Parameter { get; }
		public ParameterConfigPanel(string Parameter) {
			this.Parameter = Parameter;
		}
	}
}
