/*
 * Gives its XAML a string dictionary and a data template that builds one TextureEditorTextureLayer
 * per item, and passes two handlers on to the TextureViewModel in its binding context. A
 * text-property change re-raises the Dictionary notification so bound strings are read again.
 */
using System.Collections.Generic;
using UnityEngine;
using MilaBex.Studio.TextureEditor.Texture.ViewModel;
using MilaBex.Studio.TextureEditor.Layer.ViewModel;
using MilaBex.UI;
using VRoidStudio.UICulture;
using Xamarin.Forms;

namespace VRoidStudio.GUI.AvatarEditor.TextureEditor {
    sealed partial class TextureEditorTexturePanel : TranslatableRectTransform {

        public SuffixDictionary Dictionary { get; } =
            new SuffixDictionary("GUI.AvatarEditor.TextureEditor.TextureEditorTexturePanel");

        public DataTemplate LayerTemplate { get; }

        public TextureEditorTexturePanel() {
            // Assigned before InitializeComponent so bindings in the loaded XAML already find the
            // template set.
            LayerTemplate = new DataTemplate(() => new TextureEditorTextureLayer());
            InitializeComponent();
        }

        void OnClickAddLayer() {
            var vm = BindingContext as TextureViewModel;
            vm.AddNewEmptyLayer();
        }

        void OnClickAddImage() {
            var vm = BindingContext as TextureViewModel;
            vm.LoadImageAsNewLayer();
        }

        protected override void TextPropertyChange() {
            OnPropertyChanged(nameof(Dictionary));
        }
    }
}
