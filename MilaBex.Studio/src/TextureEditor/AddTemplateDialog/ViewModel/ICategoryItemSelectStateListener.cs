/*
 * Receives a category item whose selection state has changed.
 */
namespace MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel
{
    public interface ICategoryItemSelectStateListener
    {
        void OnSelectStateChanged(CategoryItemViewModel categoryItem);
    }
}
