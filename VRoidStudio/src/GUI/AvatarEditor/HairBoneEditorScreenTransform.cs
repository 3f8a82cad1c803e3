/*
 * The title bar of the hair bone editor screen. It shows a localized title and sends the
 * back-button click to the screen's view model.
 */
namespace VRoidStudio.GUI.AvatarEditor {
    using MilaBex.Studio;
    using MilaBex.UI;
    using MilaBex.UI.Messages;

    public sealed partial class HairBoneEditorScreenTransform : TranslatableRectTransform {
        /// <summary>
        /// Raising a change for Title makes bindings read it again, so the title follows a language
        /// switch.
        /// </summary>
        protected override void TextPropertyChange() {
            this.OnPropertyChanged(nameof(this.Title));
        }

        public string Title => Messages.Current.GUI.AvatarEditor.HairBoneEditorScreenTransform.Title;

        public HairBoneEditorScreenTransform() {
            this.InitializeComponent();
        }

        /// <summary>
        /// Exit takes true and null here.
        /// </summary>
        private void OnClickBackButton() {
            ((MilaBex.Studio.HairBoneEditorScreen.ViewModel)this.BindingContext).Exit(true, null);
        }
    }
}
