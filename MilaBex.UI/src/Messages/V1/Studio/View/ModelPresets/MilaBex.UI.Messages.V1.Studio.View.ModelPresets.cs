/*
 * Holds one string, set by the constructor and never changed afterwards.
 */
using System.Runtime.CompilerServices;

namespace MilaBex.UI.Messages.V1.Studio.View.ModelPresets {
	public sealed class ModelPresets {
		public string NoPresets { get; }
		public ModelPresets(string NoPresets) {
			this.NoPresets = NoPresets;
		}
	}
}
