/*
 * Tool panel whose two event handlers ignore the event data and forward the click to the
 * PhotoBoothViewModel set as BindingContext.
 */
namespace VRoidStudio.GUI.AvatarEditor.PhotoBooth
{
    /// <summary>
    /// フォトブースのツールパネル
    /// </summary>
    public sealed partial class PhotoBoothToolPanel : Mux.Markup.RectTransform
    {
        public PhotoBoothToolPanel()
        {
            InitializeComponent();
        }

        private void OnLinkFactory(UnityEngine.EventSystems.BaseEventData data)
        {
            // The cast throws if BindingContext is another type; if it is null, the next call
            // throws instead.
            var viewModel = (PhotoBoothViewModel)BindingContext;
            viewModel.LinkFactory();
        }

        private void OnLink3DPrintCaution(UnityEngine.EventSystems.BaseEventData data)
        {
            var viewModel = (PhotoBoothViewModel)BindingContext;
            viewModel.Link3DPrintCaution();
        }
    }
}
