/*
 * Holds one ScreenName string, stored by the constructor as given and not changeable afterwards.
 */
using System.Runtime.CompilerServices;

namespace MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.AccessoryDesignEditorScreenTransform {
	public sealed class AccessoryDesignEditorScreenTransform {
		public string ScreenName { get; }
		public AccessoryDesignEditorScreenTransform(string ScreenName) {
			this.ScreenName = ScreenName;
		}
	}
}
