/*
 * Joins the AvatarEditor and UserControls groups into one immutable node; both must exist before
 * construction, and the constructor stores them without null checks.
 */
using System.Runtime.CompilerServices;

namespace MilaBex.UI.Messages.VRoidStudio.GUI {
	public sealed class GUI {
		public MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.AvatarEditor AvatarEditor { get; }
		public MilaBex.UI.Messages.VRoidStudio.GUI.UserControls.UserControls UserControls { get; }
		public GUI(MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.AvatarEditor AvatarEditor, MilaBex.UI.Messages.VRoidStudio.GUI.UserControls.UserControls UserControls) {
			this.AvatarEditor = AvatarEditor;
			this.UserControls = UserControls;
		}
	}
}
