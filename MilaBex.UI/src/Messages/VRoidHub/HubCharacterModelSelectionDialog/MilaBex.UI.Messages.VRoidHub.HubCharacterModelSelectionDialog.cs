/*
 * Holds a message and a title string for one dialog, both set once in the constructor and
 * read-only after.
 */
using System.Runtime.CompilerServices;

namespace MilaBex.UI.Messages.VRoidHub.HubCharacterModelSelectionDialog {
	public sealed class HubCharacterModelSelectionDialog {
		public string Message { get; }
		public string Title { get; }
		public HubCharacterModelSelectionDialog(string Message, string Title) {
			this.Message = Message;
			this.Title = Title;
		}
	}
}
