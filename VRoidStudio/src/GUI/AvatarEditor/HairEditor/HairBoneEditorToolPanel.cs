/*
 * Toolbar panel for hair bone editing. Its button handlers forward to the BoneEditor of the
 * ViewModel held as the binding context, and a suffix dictionary supplies the panel's translated
 * labels, which are re-announced when the base class signals a text change.
 */
using MilaBex.Studio;
using MilaBex.Studio.HairBoneEditorScreen;
using Xamarin.Forms.Xaml;
using UnityEngine;
using Mux.Markup;
using MilaBex.UI;
using MilaBex.UI.Messages;
using Mux.Markup.UI;
using VRoidStudio.UICulture;

namespace VRoidStudio.GUI.AvatarEditor.HairEditor {
    sealed partial class HairBoneEditorToolPanel : TranslatableRectTransform {
        public SuffixDictionary ToolPanelDictionary { get; } = new SuffixDictionary("GUI.AvatarEditor.HairEditor.HairBoneEditorToolPanel");

        public HairBoneEditorToolPanel() {
            InitializeComponent();
        }

        /// <summary>
        /// Each handler casts BindingContext to ViewModel, so a missing or differently typed
        /// context throws.
        /// </summary>
        void CreateHairBoneGroup() {
            ((ViewModel)BindingContext).BoneEditor.CreateHairBoneGroup();
        }

        void AddHairToBoneGroup() {
            ((ViewModel)BindingContext).BoneEditor.AddHairToBoneGroup();
        }

        void GenHairBoneGroup() {
            ((ViewModel)BindingContext).BoneEditor.GenHairBoneGroup();
        }

        /// <summary>
        /// Raising a change for the dictionary makes bindings to its entries re-read their text.
        /// </summary>
        protected override void TextPropertyChange() {
            OnPropertyChanged(nameof(ToolPanelDictionary));
        }

        void OnClickJumpToHelp() {
            UnityEngine.Application.OpenURL(Messages.Current.URL.HowToSwingHair);
        }
    }
}
