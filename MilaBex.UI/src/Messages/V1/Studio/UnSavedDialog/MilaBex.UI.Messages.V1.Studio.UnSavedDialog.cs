/*
 * Four strings set once by the constructor in alphabetical order; since all share one type,
 * passing them out of order swaps values with no compile error.
 */
using System.Runtime.CompilerServices;

namespace MilaBex.UI.Messages.V1.Studio.UnSavedDialog {
	public sealed class UnSavedDialog {
		public string DontSave { get; }
		public string InfoText { get; }
		public string Save { get; }
		public string Title { get; }
		public UnSavedDialog(string DontSave, string InfoText, string Save, string Title) {
			this.DontSave = DontSave;
			this.InfoText = InfoText;
			this.Save = Save;
			this.Title = Title;
		}
	}
}
