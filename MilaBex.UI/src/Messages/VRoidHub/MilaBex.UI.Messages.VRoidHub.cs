/*
 * Collects the sharing-service text into one object that cannot be changed after construction.
 * Five members are nested objects, for the age rating labels and four dialogs, and the other
 * twenty-four are strings held directly on this class. Every value is stored exactly as passed,
 * with no checks, so a null or empty string given here is what a view later shows or fails on.
 */
using System.Runtime.CompilerServices;

namespace MilaBex.UI.Messages.VRoidHub {
	/// <summary>
	/// Holds all text for the sharing-service dialogs. Most members are plain strings, and the
	/// constructor takes twenty-nine arguments in declaration order. Because so many of them are
	/// strings, arguments shifted by one position still compile and only show up as wrong text in
	/// the dialogs.
	/// </summary>
	public sealed class VRoidHub {
		/// <summary>
		/// AgeLimit is a nested object, so its four labels are reached as AgeLimit.AgeLimit_,
		/// AgeLimit.Normal and so on, while AgeLimitMessage just below is a plain string on this
		/// class.
		/// </summary>
		public MilaBex.UI.Messages.VRoidHub.AgeLimit.AgeLimit AgeLimit { get; }
		public string AgeLimitMessage { get; }
		public string AuthorizationMessage { get; }
		/// <summary>
		/// These two titles differ only in their last words and are adjacent string arguments, so
		/// swapping them compiles and is easy to miss.
		/// </summary>
		public string CharacterListTitleToAddModel { get; }
		public string CharacterListTitleToChooseModel { get; }
		public string CharacterNameMessage { get; }
		public string CharacterNamePlaceholder { get; }
		public string CharacterSetting { get; }
		public string DefaultModelName { get; }
		/// <summary>
		/// The four dialog objects sit between DefaultModelName and JumpToVRoidHubMessage in the
		/// argument list, and a string placed in any of their slots fails to compile, so they act
		/// as checkpoints between the first eight strings and the last sixteen.
		/// </summary>
		public MilaBex.UI.Messages.VRoidHub.HubCharacterModelSelectionDialog.HubCharacterModelSelectionDialog HubCharacterModelSelectionDialog { get; }
		public MilaBex.UI.Messages.VRoidHub.HubCharacterModelSettingsDialog.HubCharacterModelSettingsDialog HubCharacterModelSettingsDialog { get; }
		public MilaBex.UI.Messages.VRoidHub.HubCharacterSelectionDialog.HubCharacterSelectionDialog HubCharacterSelectionDialog { get; }
		/// <summary>
		/// This dialog holds its own upload-type label strings; they are independent of the
		/// UploadNew strings on this class, so changing one set does not change the other.
		/// </summary>
		public MilaBex.UI.Messages.VRoidHub.HubUploadTypeSelectionDialog.HubUploadTypeSelectionDialog HubUploadTypeSelectionDialog { get; }
		public string JumpToVRoidHubMessage { get; }
		public string LoginFailed { get; }
		public string ModelListTitle { get; }
		public string ModelNameMessage { get; }
		public string ModelNamePlaceholder { get; }
		public string ModelSetting { get; }
		public string PasteButtonLabel { get; }
		public string UpdateModelButtonLabel { get; }
		public string UpdateNewCharacterButtonSubLabel { get; }
		public string UploadCompletedMessage { get; }
		public string UploadFailed { get; }
		/// <summary>
		/// The upload buttons come as Label then SubLabel for Character and then for Model, so four
		/// adjacent strings share two near-identical name pairs; keep this order at call sites.
		/// </summary>
		public string UploadNewCharacterButtonLabel { get; }
		public string UploadNewCharacterButtonSubLabel { get; }
		public string UploadNewModelButtonLabel { get; }
		public string UploadNewModelButtonSubLabel { get; }
		public string UploadTypeSelectionGuideMessage { get; }
		/// <summary>
		/// The argument order matches the property order, which is alphabetical; keep that order
		/// when adding a member so call sites stay easy to check.
		/// </summary>
		public VRoidHub(MilaBex.UI.Messages.VRoidHub.AgeLimit.AgeLimit AgeLimit, string AgeLimitMessage, string AuthorizationMessage, string CharacterListTitleToAddModel, string CharacterListTitleToChooseModel, string CharacterNameMessage, string CharacterNamePlaceholder, string CharacterSetting, string DefaultModelName, MilaBex.UI.Messages.VRoidHub.HubCharacterModelSelectionDialog.HubCharacterModelSelectionDialog HubCharacterModelSelectionDialog, MilaBex.UI.Messages.VRoidHub.HubCharacterModelSettingsDialog.HubCharacterModelSettingsDialog HubCharacterModelSettingsDialog, MilaBex.UI.Messages.VRoidHub.HubCharacterSelectionDialog.HubCharacterSelectionDialog HubCharacterSelectionDialog, MilaBex.UI.Messages.VRoidHub.HubUploadTypeSelectionDialog.HubUploadTypeSelectionDialog HubUploadTypeSelectionDialog, string JumpToVRoidHubMessage, string LoginFailed, string ModelListTitle, string ModelNameMessage, string ModelNamePlaceholder, string ModelSetting, string PasteButtonLabel, string UpdateModelButtonLabel, string UpdateNewCharacterButtonSubLabel, string UploadCompletedMessage, string UploadFailed, string UploadNewCharacterButtonLabel, string UploadNewCharacterButtonSubLabel, string UploadNewModelButtonLabel, string UploadNewModelButtonSubLabel, string UploadTypeSelectionGuideMessage) {
			// Each assignment needs the this. prefix because the parameters share the property
			// names; without it the parameter would be assigned to itself and the property would
			// stay null.
			this.AgeLimit = AgeLimit;
			this.AgeLimitMessage = AgeLimitMessage;
			this.AuthorizationMessage = AuthorizationMessage;
			this.CharacterListTitleToAddModel = CharacterListTitleToAddModel;
			this.CharacterListTitleToChooseModel = CharacterListTitleToChooseModel;
			this.CharacterNameMessage = CharacterNameMessage;
			this.CharacterNamePlaceholder = CharacterNamePlaceholder;
			this.CharacterSetting = CharacterSetting;
			this.DefaultModelName = DefaultModelName;
			this.HubCharacterModelSelectionDialog = HubCharacterModelSelectionDialog;
			this.HubCharacterModelSettingsDialog = HubCharacterModelSettingsDialog;
			this.HubCharacterSelectionDialog = HubCharacterSelectionDialog;
			this.HubUploadTypeSelectionDialog = HubUploadTypeSelectionDialog;
			this.JumpToVRoidHubMessage = JumpToVRoidHubMessage;
			this.LoginFailed = LoginFailed;
			this.ModelListTitle = ModelListTitle;
			this.ModelNameMessage = ModelNameMessage;
			this.ModelNamePlaceholder = ModelNamePlaceholder;
			this.ModelSetting = ModelSetting;
			this.PasteButtonLabel = PasteButtonLabel;
			this.UpdateModelButtonLabel = UpdateModelButtonLabel;
			this.UpdateNewCharacterButtonSubLabel = UpdateNewCharacterButtonSubLabel;
			this.UploadCompletedMessage = UploadCompletedMessage;
			this.UploadFailed = UploadFailed;
			this.UploadNewCharacterButtonLabel = UploadNewCharacterButtonLabel;
			this.UploadNewCharacterButtonSubLabel = UploadNewCharacterButtonSubLabel;
			this.UploadNewModelButtonLabel = UploadNewModelButtonLabel;
			this.UploadNewModelButtonSubLabel = UploadNewModelButtonSubLabel;
			this.UploadTypeSelectionGuideMessage = UploadTypeSelectionGuideMessage;
		}
	}
}
