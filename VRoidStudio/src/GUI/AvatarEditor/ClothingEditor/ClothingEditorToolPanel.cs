/*
 * Loads its layout from XAML and, when the add-template handler runs, asks the bound view model's
 * clothing editor to add the selected template.
 */
using UnityEngine;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MilaBex.Studio.EditRootScreen;
using Mux.Markup;

namespace VRoidStudio.GUI.AvatarEditor.ClothingEditor
{
    public sealed partial class ClothingEditorToolPanel : Mux.Markup.RectTransform
    {
        public ClothingEditorToolPanel()
            : base()
        {
            this.InitializeComponent();
        }

        private void OnAddTemplateButtonClicked()
        {
            // A BindingContext of another type makes this cast throw, and a null one fails on the
            // next line.
            var viewModel = (ViewModel)this.BindingContext;
            viewModel.ClothingEditor.AddSelectedTemplate();
        }

        private void __InitComponentRuntime()
        {
            // Applies the XAML markup registered for this type to this instance.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::VRoidStudio.GUI.AvatarEditor.ClothingEditor.ClothingEditorToolPanel));
        }
    }
}
