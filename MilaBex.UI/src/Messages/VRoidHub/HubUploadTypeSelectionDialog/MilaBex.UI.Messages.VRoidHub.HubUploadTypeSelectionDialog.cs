/*
 * Holds seven strings, all set once by the constructor and get-only afterwards, arranged as Label
 * and SubLabel pairs for AddCharacter, AddCharacterModel and UpdateCharacterModel, plus a Title.
 */
using System.Runtime.CompilerServices;

namespace MilaBex.UI.Messages.VRoidHub.HubUploadTypeSelectionDialog {
	public sealed class HubUploadTypeSelectionDialog {
		public string AddCharacterLabel { get; }
		public string AddCharacterModelLabel { get; }
		public string AddCharacterModelSubLabel { get; }
		public string AddCharacterSubLabel { get; }
		public string Title { get; }
		public string UpdateCharacterModelLabel { get; }
		public string UpdateCharacterModelSubLabel { get; }
		/// <summary>
		/// All seven parameters are strings, so position alone ties each value to its property; the
		/// order is alphabetical rather than grouped by pair, so AddCharacterSubLabel comes fourth,
		/// after AddCharacterModelSubLabel.
		/// </summary>
		public HubUploadTypeSelectionDialog(string AddCharacterLabel, string AddCharacterModelLabel, string AddCharacterModelSubLabel, string AddCharacterSubLabel, string Title, string UpdateCharacterModelLabel, string UpdateCharacterModelSubLabel) {
			this.AddCharacterLabel = AddCharacterLabel;
			this.AddCharacterModelLabel = AddCharacterModelLabel;
			this.AddCharacterModelSubLabel = AddCharacterModelSubLabel;
			this.AddCharacterSubLabel = AddCharacterSubLabel;
			this.Title = Title;
			this.UpdateCharacterModelLabel = UpdateCharacterModelLabel;
			this.UpdateCharacterModelSubLabel = UpdateCharacterModelSubLabel;
		}
	}
}
