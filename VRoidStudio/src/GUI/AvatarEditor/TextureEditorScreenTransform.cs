/*
 * Builds the texture editor screen: InitializeComponent supplies the layout, Title reads the
 * current localized text, and the back handler ends the screen. When TextPropertyChange runs, the
 * Title change notice makes bindings read the text again from Messages.Current.
 */
using UnityEngine;
using Xamarin.Forms.Xaml;
using Mux;
using Mux.Markup;
using Mux.Markup.UI;
using MilaBex.UI;
using MilaBex.UI.Messages;
using MilaBex.UI.View;
using UnityEngine.UI;
using VRoidStudio.GUI.UserControls;
using MilaBex.Studio;
using MilaBex.Studio.TextureEditorScreen;

namespace VRoidStudio.GUI.AvatarEditor
{
    public sealed partial class TextureEditorScreenTransform : TranslatableRectTransform
    {
        protected override void TextPropertyChange()
        {
            OnPropertyChanged(nameof(Title));
        }

        public string Title => Messages.Current.GUI.AvatarEditor.TextureEditorScreenTransform.Title;

        public TextureEditorScreenTransform()
        {
            InitializeComponent();
        }

        private void OnClickBackButton()
        {
            // The cast throws InvalidCastException if BindingContext is not the texture editor
            // view model.
            var viewModel = (MilaBex.Studio.TextureEditorScreen.ViewModel)BindingContext;
            viewModel.Exit(true);
        }
    }
}
