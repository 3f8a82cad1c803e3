/*
 * Holds one ScreenName string, stored by the constructor as given and not changeable afterwards.
 */
using System.Runtime.CompilerServices;

namespace MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.AccessoryBoneEditorScreenTransform {
	public sealed class AccessoryBoneEditorScreenTransform {
		public string ScreenName { get; }
		public AccessoryBoneEditorScreenTransform(string ScreenName) {
			this.ScreenName = ScreenName;
		}
	}
}
