/*
 * Immutable wrapper around one ViewModel group, set once in the constructor and get-only
 * afterwards, with no null check on the reference.
 */
using System.Runtime.CompilerServices;

namespace MilaBex.UI.Messages.V1.Studio.TextureEditorScreen {
	public sealed class TextureEditorScreen {
		public MilaBex.UI.Messages.V1.Studio.TextureEditorScreen.ViewModel.ViewModel ViewModel { get; }
		public TextureEditorScreen(MilaBex.UI.Messages.V1.Studio.TextureEditorScreen.ViewModel.ViewModel ViewModel) {
			this.ViewModel = ViewModel;
		}
	}
}
