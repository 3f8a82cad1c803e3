/*
 * Holds two strings, PoseSelect then SelectPose, set by the constructor in that order; swapping
 * the arguments compiles but swaps the values.
 */
using System.Runtime.CompilerServices;

namespace MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewPanel {
	public sealed class PhotoBoothViewPanel {
		public string PoseSelect { get; }
		public string SelectPose { get; }
		public PhotoBoothViewPanel(string PoseSelect, string SelectPose) {
			this.PoseSelect = PoseSelect;
			this.SelectPose = SelectPose;
		}
	}
}
