/*
 * Groups the script-level message sections into one immutable object, with one get-only property
 * per section, all filled by a single constructor call. Each property type is qualified by a
 * namespace nested under Scripts, so View and StartScreen here are the Scripts-level types, not
 * the Studio-level ones of the same name.
 */
namespace MilaBex.UI.Messages.Studio.Scripts
{
	public sealed class Scripts
	{  
		public AccessoryEditor.AccessoryEditor AccessoryEditor { get; }
		public AccountIcon.AccountIcon AccountIcon { get; }
		public BodyEditor.BodyEditor BodyEditor { get; }
		public Dialog.Dialog Dialog { get; }
		public EditRootScreen.EditRootScreen EditRootScreen { get; }
		public HairEditor.HairEditor HairEditor { get; }
		public StartScreen.StartScreen StartScreen { get; }
		public TextureEditor.TextureEditor TextureEditor { get; }
		public View.View View { get; }

		/// <summary>
		/// Every parameter has a different type, so passing them in the wrong order fails to
		/// compile rather than silently swapping sections.
		/// </summary>
		public Scripts
		(
			AccessoryEditor.AccessoryEditor AccessoryEditor,
			AccountIcon.AccountIcon AccountIcon,
			BodyEditor.BodyEditor BodyEditor,
			Dialog.Dialog Dialog,
			EditRootScreen.EditRootScreen EditRootScreen,
			HairEditor.HairEditor HairEditor,
			StartScreen.StartScreen StartScreen,
			TextureEditor.TextureEditor TextureEditor,
			View.View View
		)
		{
			this.AccessoryEditor = AccessoryEditor; 
			this.AccountIcon = AccountIcon; 
			this.BodyEditor = BodyEditor; 
			this.Dialog = Dialog;  
			this.EditRootScreen = EditRootScreen; 
			this.HairEditor = HairEditor; 
			this.StartScreen = StartScreen;  
			this.TextureEditor = TextureEditor;  
			this.View = View; 
		}
	}
}
