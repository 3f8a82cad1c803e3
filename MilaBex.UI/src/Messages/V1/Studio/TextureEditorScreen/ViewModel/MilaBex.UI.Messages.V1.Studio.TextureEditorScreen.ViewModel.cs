/*
 * Holds the two template-limit strings exactly as passed; the constructor does no validation, so
 * null or empty values reach callers unchanged.
 */
using System.Runtime.CompilerServices;

namespace MilaBex.UI.Messages.V1.Studio.TextureEditorScreen.ViewModel {
	public sealed class ViewModel {
		public string TemplateLimitDescription { get; }
		public string TemplateLimitExceeded { get; }
		public ViewModel(string TemplateLimitDescription, string TemplateLimitExceeded) {
			this.TemplateLimitDescription = TemplateLimitDescription;
			this.TemplateLimitExceeded = TemplateLimitExceeded;
		}
	}
}
