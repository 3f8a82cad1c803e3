/*
 * Wraps a ModelPresets group in an immutable holder; the reference is stored unchecked and can't
 * be replaced later.
 */
using System.Runtime.CompilerServices;

namespace MilaBex.UI.Messages.V1.Studio.View {
	public sealed class View {
		public MilaBex.UI.Messages.V1.Studio.View.ModelPresets.ModelPresets ModelPresets { get; }
		public View(MilaBex.UI.Messages.V1.Studio.View.ModelPresets.ModelPresets ModelPresets) {
			this.ModelPresets = ModelPresets;
		}
	}
}
