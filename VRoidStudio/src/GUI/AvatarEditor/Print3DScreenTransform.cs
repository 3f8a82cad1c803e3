/*
 * Screen view that, on awake, passes itself to the bound view model's legacy photo booth view
 * model through InitPrint3D and then shows the left column of its photo booth panel. The Show and
 * Hide methods toggle that column, and the back button calls the view model's GoBack.
 */
using MilaBex.Studio;
using MilaBex.Studio.Print3DScreen;
using MilaBex.UI;
using VRoidStudio.GUI.AvatarEditor.PhotoBooth;

using Mux.Markup;
using MilaBex.UI.Messages;


namespace VRoidStudio.GUI.AvatarEditor
{
    public sealed partial class Print3DScreenTransform : TranslatableRectTransform
    {
        /// <summary>
        /// Raises a change notification for Title so bindings re-read the current message text.
        /// </summary>
        protected override void TextPropertyChange()
        {
            OnPropertyChanged("Title");
        }
        public string Title => Messages.Current.GUI.AvatarEditor.Print3DScreenTransform.Title;


        public Print3DScreenTransform()
        {
            InitializeComponent();
        }

        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();

            ((ViewModel) BindingContext).ObsoleteLegacyPhotoBoothViewModel.InitPrint3D(this);
            ShowPrint3DLeftPanelActiveState();
        }

        private void OnClickGoBackButton()
        {
            ((ViewModel) BindingContext).GoBack();
        }

        public void ShowPrint3DLeftPanelActiveState()
        {
            _photoBoothPanel.LeftPanel.ActiveSelf = true;
        }

        public void HidePrint3DLeftPanelActiveState()
        {
            _photoBoothPanel.LeftPanel.ActiveSelf = false;
        }
    }
}
