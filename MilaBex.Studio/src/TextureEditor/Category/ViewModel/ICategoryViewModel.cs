namespace MilaBex.Studio.TextureEditor.Category.ViewModel
{
    /// <summary>A category of the texture editor's category list.</summary>
    public interface ICategoryViewModel
    {
    }
}
