namespace MilaBex.Studio.ModelPresetsSelector
{
    /// <summary>An entry of a category list: a category or its header.</summary>
    public interface ICategoryItemViewModel
    {
    }
}
