/*
 * Callback invoked when the material thumbnail collection changes.
 */
namespace MilaBex.Studio.HairEditor.DesignEditor.Material.Model
{
    public interface IMaterialThumbnailCollectionUpdatedListener
    {
        void OnUpdated();
    }
}
