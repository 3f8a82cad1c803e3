/*
 * Builds a two-level tree: the dialog object holds one Character and one CharacterModel object,
 * and each of those holds a name label and a title, all read-only after construction.
 */
using System.Runtime.CompilerServices;

namespace MilaBex.UI.Messages.VRoidHub.HubCharacterModelSettingsDialog {
	/// <summary>
	/// Splits the settings dialog text into a Character variant and a CharacterModel variant, which
	/// have the same shape but are distinct types.
	/// </summary>
	public sealed class HubCharacterModelSettingsDialog {
		public MilaBex.UI.Messages.VRoidHub.HubCharacterModelSettingsDialog.Character.Character Character { get; }
		public MilaBex.UI.Messages.VRoidHub.HubCharacterModelSettingsDialog.CharacterModel.CharacterModel CharacterModel { get; }
		public HubCharacterModelSettingsDialog(MilaBex.UI.Messages.VRoidHub.HubCharacterModelSettingsDialog.Character.Character Character, MilaBex.UI.Messages.VRoidHub.HubCharacterModelSettingsDialog.CharacterModel.CharacterModel CharacterModel) {
			this.Character = Character;
			this.CharacterModel = CharacterModel;
		}
	}
}
namespace MilaBex.UI.Messages.VRoidHub.HubCharacterModelSettingsDialog.CharacterModel {
	/// <summary>
	/// NameLabel comes before Title; both are strings, so reversing them compiles and only shows up
	/// as the title text in the label slot.
	/// </summary>
	public sealed class CharacterModel {
		public string NameLabel { get; }
		public string Title { get; }
		public CharacterModel(string NameLabel, string Title) {
			this.NameLabel = NameLabel;
			this.Title = Title;
		}
	}
}
namespace MilaBex.UI.Messages.VRoidHub.HubCharacterModelSettingsDialog.Character {
	/// <summary>
	/// Takes its arguments in the same order as CharacterModel, so one call-site pattern serves
	/// both.
	/// </summary>
	public sealed class Character {
		public string NameLabel { get; }
		public string Title { get; }
		public Character(string NameLabel, string Title) {
			this.NameLabel = NameLabel;
			this.Title = Title;
		}
	}
}
