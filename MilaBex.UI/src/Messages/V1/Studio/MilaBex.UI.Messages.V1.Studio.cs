/*
 * Gathers the text objects for the thirteen studio screens and dialogs into one object, which
 * callers reach through V1.Studio and then one property per screen. Each property is get-only and
 * set once by the constructor, so no branch can be repointed after the tree is built. The
 * constructor stores its arguments as given and checks none of them, so a null branch is noticed
 * only when a screen reads through it.
 */
using System.Runtime.CompilerServices;

namespace MilaBex.UI.Messages.V1.Studio {
	/// <summary>
	/// Holds the text for each studio screen and dialog. The thirteen arguments have distinct
	/// types, so the compiler catches any reordering; they follow alphabetical order.
	/// </summary>
	public sealed class Studio {
		/// <summary>
		/// Every property here lacks a setter, so a screen that needs different text needs a new
		/// Studio built around it.
		/// </summary>
		public MilaBex.UI.Messages.V1.Studio.AccountIcon.AccountIcon AccountIcon { get; }
		public MilaBex.UI.Messages.V1.Studio.ColorSelection.ColorSelection ColorSelection { get; }
		public MilaBex.UI.Messages.V1.Studio.Dialog.Dialog Dialog { get; }
		public MilaBex.UI.Messages.V1.Studio.EditRootScreen.EditRootScreen EditRootScreen { get; }
		public MilaBex.UI.Messages.V1.Studio.HairBoneEditorScreen.HairBoneEditorScreen HairBoneEditorScreen { get; }
		public MilaBex.UI.Messages.V1.Studio.HairDesignEditorScreen.HairDesignEditorScreen HairDesignEditorScreen { get; }
		public MilaBex.UI.Messages.V1.Studio.HairEditor.HairEditor HairEditor { get; }
		public MilaBex.UI.Messages.V1.Studio.HubConnection.HubConnection HubConnection { get; }
		public MilaBex.UI.Messages.V1.Studio.HubUploadScreen.HubUploadScreen HubUploadScreen { get; }
		public MilaBex.UI.Messages.V1.Studio.StartScreen.StartScreen StartScreen { get; }
		public MilaBex.UI.Messages.V1.Studio.TextureEditorScreen.TextureEditorScreen TextureEditorScreen { get; }
		public MilaBex.UI.Messages.V1.Studio.UnSavedDialog.UnSavedDialog UnSavedDialog { get; }
		public MilaBex.UI.Messages.V1.Studio.View.View View { get; }
		public Studio(MilaBex.UI.Messages.V1.Studio.AccountIcon.AccountIcon AccountIcon, MilaBex.UI.Messages.V1.Studio.ColorSelection.ColorSelection ColorSelection, MilaBex.UI.Messages.V1.Studio.Dialog.Dialog Dialog, MilaBex.UI.Messages.V1.Studio.EditRootScreen.EditRootScreen EditRootScreen, MilaBex.UI.Messages.V1.Studio.HairBoneEditorScreen.HairBoneEditorScreen HairBoneEditorScreen, MilaBex.UI.Messages.V1.Studio.HairDesignEditorScreen.HairDesignEditorScreen HairDesignEditorScreen, MilaBex.UI.Messages.V1.Studio.HairEditor.HairEditor HairEditor, MilaBex.UI.Messages.V1.Studio.HubConnection.HubConnection HubConnection, MilaBex.UI.Messages.V1.Studio.HubUploadScreen.HubUploadScreen HubUploadScreen, MilaBex.UI.Messages.V1.Studio.StartScreen.StartScreen StartScreen, MilaBex.UI.Messages.V1.Studio.TextureEditorScreen.TextureEditorScreen TextureEditorScreen, MilaBex.UI.Messages.V1.Studio.UnSavedDialog.UnSavedDialog UnSavedDialog, MilaBex.UI.Messages.V1.Studio.View.View View) {
			// Each assignment needs the this. prefix because the parameters share the property
			// names; without it the parameter would be assigned to itself and the property would
			// stay null.
			this.AccountIcon = AccountIcon;
			this.ColorSelection = ColorSelection;
			this.Dialog = Dialog;
			this.EditRootScreen = EditRootScreen;
			this.HairBoneEditorScreen = HairBoneEditorScreen;
			this.HairDesignEditorScreen = HairDesignEditorScreen;
			this.HairEditor = HairEditor;
			this.HubConnection = HubConnection;
			this.HubUploadScreen = HubUploadScreen;
			this.StartScreen = StartScreen;
			this.TextureEditorScreen = TextureEditorScreen;
			this.UnSavedDialog = UnSavedDialog;
			this.View = View;
		}
	}
}
