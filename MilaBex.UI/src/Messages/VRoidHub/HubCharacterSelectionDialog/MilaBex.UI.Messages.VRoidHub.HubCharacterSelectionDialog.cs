/*
 * Groups the text for two cases, Add and Update, under one immutable parent, where each child
 * class holds its own Message and Title strings. Callers build both children first and then pass
 * them to the parent, which only stores the references. Values are then read through the chain,
 * for example Add.Message or Update.Title.
 */
using System.Runtime.CompilerServices;

namespace MilaBex.UI.Messages.VRoidHub.HubCharacterSelectionDialog {
	public sealed class HubCharacterSelectionDialog {
		public MilaBex.UI.Messages.VRoidHub.HubCharacterSelectionDialog.Add.Add Add { get; }
		public MilaBex.UI.Messages.VRoidHub.HubCharacterSelectionDialog.Update.Update Update { get; }
		/// <summary>
		/// Both children are stored unchecked, so a null child surfaces only when code reads its
		/// strings.
		/// </summary>
		public HubCharacterSelectionDialog(MilaBex.UI.Messages.VRoidHub.HubCharacterSelectionDialog.Add.Add Add, MilaBex.UI.Messages.VRoidHub.HubCharacterSelectionDialog.Update.Update Update) {
			this.Add = Add;
			this.Update = Update;
		}
	}
}
namespace MilaBex.UI.Messages.VRoidHub.HubCharacterSelectionDialog.Update {
	public sealed class Update {
		public string Message { get; }
		public string Title { get; }
		public Update(string Message, string Title) {
			this.Message = Message;
			this.Title = Title;
		}
	}
}
namespace MilaBex.UI.Messages.VRoidHub.HubCharacterSelectionDialog.Add {
	public sealed class Add {
		public string Message { get; }
		public string Title { get; }
		public Add(string Message, string Title) {
			this.Message = Message;
			this.Title = Title;
		}
	}
}
