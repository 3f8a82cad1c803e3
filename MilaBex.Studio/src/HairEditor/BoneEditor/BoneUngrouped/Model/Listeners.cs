/*
 * Callbacks for changes to the ungrouped bone list and to its selection.
 */
namespace MilaBex.Studio.HairEditor.BoneEditor.BoneUngrouped.Model
{
    public interface IBoneUngroupedListUpdatedListener
    {
        void OnListUpdated();
    }

    public interface IBoneUngroupedSelectionUpdatedListener
    {
        void OnSelectionUpdated();
    }
}
