/*
 * Starts a progress display and returns an opaque node, which Update and Finish then take.
 */
namespace MilaBex.Studio.Progress
{
    public interface IProgressProvider
    {
        object Start(string progressScreenMessage, bool enableInitialDelay = false);
        void Update(object node, double ratio);
        void Finish(object node);
    }
}
