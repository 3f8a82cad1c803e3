/*
 * Links PhotoBooth to its PhotoBoothViewPanel group; the panel must exist before this object is
 * built, and the constructor stores the reference without any null check.
 */
using System.Runtime.CompilerServices;

namespace MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.PhotoBooth {
	public sealed class PhotoBooth {
		public MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewPanel.PhotoBoothViewPanel PhotoBoothViewPanel { get; }
		public PhotoBooth(MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewPanel.PhotoBoothViewPanel PhotoBoothViewPanel) {
			this.PhotoBoothViewPanel = PhotoBoothViewPanel;
		}
	}
}
