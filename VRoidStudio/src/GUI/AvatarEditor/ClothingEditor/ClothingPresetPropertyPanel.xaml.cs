/*
 * Forwards button clicks to the clothing editor of the edit-root view model held in
 * BindingContext: one handler opens the texture editor screen, the rest save or overwrite the
 * current item. Every handler needs BindingContext set to that view model first.
 */
using UnityEngine;
using MilaBex.Studio;
using MilaBex.UI;
using MilaBex.UI.Messages;

namespace VRoidStudio.GUI.AvatarEditor.ClothingEditor
{
	public sealed partial class ClothingPresetPropertyPanel : Mux.Markup.RectTransform
	{

		public ClothingPresetPropertyPanel()
		{
			InitializeComponent();
		}

		private void OnEditPresetButtonClicked()
		{
			// Another context type makes this cast throw; a null context fails at the next call.
			var viewModel = (MilaBex.Studio.EditRootScreen.ViewModel)BindingContext;
			viewModel.MoveToTextureEditorScreen(
				viewModel.ClothingEditor.CanBakeColorToTexture,
				viewModel.ClothingEditor.MultiCustomItemSavingModel,
				viewModel.ClothingEditor.PresetsSelector.SelectedCategory?.TransferableGroupType
			);
		}
		
		private void OnClickSaveAsNewItem()
		{
			((MilaBex.Studio.EditRootScreen.ViewModel)BindingContext).ClothingEditor.SaveCurrentAsNewItem();
		}

		private void OnClickOverwriteItem()
		{
			((MilaBex.Studio.EditRootScreen.ViewModel)BindingContext).ClothingEditor.OverwriteCurrentItem();
		}

		private void OnClickSaveAsCustomItem()
		{
			((MilaBex.Studio.EditRootScreen.ViewModel)BindingContext).ClothingEditor.SaveCurrentAsCustomItem();
		}

		private void __InitComponentRuntime()
		{
			Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof(ClothingPresetPropertyPanel));
		}
	}
}
