/*
 * Shows an overlay with a message until Finish is called, so calls come in Start/Finish pairs.
 */
namespace MilaBex.Studio.MessageOverlay
{
    public interface IMessageOverlayProvider
    {
        void Start(string message);
        void Finish();
    }
}
