/*
 * Holds one HashCharacter string, stored unchecked by the constructor and read-only afterwards.
 */
using System.Runtime.CompilerServices;

namespace MilaBex.UI.Messages.VRoidStudio.GUI.AvatarEditor.TextureEditor.ColorSelector {
	public sealed class ColorSelector {
		public string HashCharacter { get; }
		public ColorSelector(string HashCharacter) {
			this.HashCharacter = HashCharacter;
		}
	}
}
