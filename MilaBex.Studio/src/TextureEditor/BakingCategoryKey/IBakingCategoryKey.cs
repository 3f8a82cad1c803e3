namespace MilaBex.Studio.TextureEditor.BakingCategoryKey
{
    /// <summary>Identifies what a texture bake applies to: a transferable group type or a shared hair material.</summary>
    public interface IBakingCategoryKey
    {
    }
}
