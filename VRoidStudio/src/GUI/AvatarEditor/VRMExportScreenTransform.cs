/*
 * Provides a localized title and a back action, where the back handler pops the current screen
 * through the bound view model.
 */
using UnityEngine;
using UnityEngine.UI;
using Mux.Markup;
using Mux.Markup.UI;
using MilaBex.Studio;
using MilaBex.UI;
using MilaBex.UI.Component;
using MilaBex.UI.Messages;
using MilaBex.UI.Shortcut;
using MilaBex.Studio.VRMExportScreen;

namespace VRoidStudio.GUI.AvatarEditor
{
	public sealed partial class VRMExportScreenTransform : TranslatableRectTransform
	{
		protected override void TextPropertyChange()
		{
			// Raising Title makes bindings read it again, since its getter looks up
			// Messages.Current on every access.
			this.OnPropertyChanged("Title");
		}

		public string Title => Messages.Current.GUI.AvatarEditor.VRMExportScreenTransform.Title;

		public VRMExportScreenTransform() : base()
		{
			this.InitializeComponent();
		}

		private void OnClickBackButton()
		{
			ScreenWithCurrentFileViewModelBase vm = (ScreenWithCurrentFileViewModelBase)this.BindingContext;
			vm.PopScreen();
		}
	}
}
