/*
 * Callback invoked when the grouped bone list changes.
 */
namespace MilaBex.Studio.HairEditor.BoneEditor.BoneGrouped.Model
{
    public interface IBoneGroupedListUpdatedListener
    {
        void OnListUpdated();
    }
}
