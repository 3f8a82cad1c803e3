/*
 * Wraps a single string, ImportCustomItem, inside a MessageOverlayViewModel, which MessageOverlay
 * holds. Both objects are read-only after construction and accept null without a check.
 */
namespace MilaBex.UI.Messages.Studio.MessageOverlay
{
    public sealed class MessageOverlay
    {
        public MessageOverlayViewModel.MessageOverlayViewModel MessageOverlayViewModel { get; }

        public MessageOverlay(MessageOverlayViewModel.MessageOverlayViewModel MessageOverlayViewModel)
        {
            this.MessageOverlayViewModel = MessageOverlayViewModel;
        }
    }
}

namespace MilaBex.UI.Messages.Studio.MessageOverlay.MessageOverlayViewModel
{
    public sealed class MessageOverlayViewModel
    {
        public string ImportCustomItem { get; }

        public MessageOverlayViewModel(string ImportCustomItem)
        {
            this.ImportCustomItem = ImportCustomItem;
        }
    }
}
