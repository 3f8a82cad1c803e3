/*
 * Wraps the GUI group in an immutable holder; the reference is stored unchecked at construction.
 */
using System.Runtime.CompilerServices;

namespace MilaBex.UI.Messages.VRoidStudio {
	public sealed class VRoidStudio {
		public MilaBex.UI.Messages.VRoidStudio.GUI.GUI GUI { get; }
		public VRoidStudio(MilaBex.UI.Messages.VRoidStudio.GUI.GUI GUI) {
			this.GUI = GUI;
		}
	}
}
