/*
 * Abstract base for custom-item models shown with a thumbnail, holding the texture source passed
 * to its constructor.
 */
using MilaBex.UI.TextureSource;

namespace MilaBex.Studio.ModelPresetsSelector
{
    public abstract class BaseCustomItemModel : ICustomItemModel
    {
        public ITextureSource ThumbnailTextureSource { get; }

        protected BaseCustomItemModel(ITextureSource thumbnailTextureSource)
        {
            ThumbnailTextureSource = thumbnailTextureSource;
        }
    }
}
