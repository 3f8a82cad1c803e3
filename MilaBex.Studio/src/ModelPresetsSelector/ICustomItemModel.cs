namespace MilaBex.Studio.ModelPresetsSelector
{
    /// <summary>An entry of a category's custom item list: add, import or a saved file.</summary>
    public interface ICustomItemModel
    {
    }

    /// <summary>A custom item that the temporary slot shows: worn or stashed.</summary>
    public interface ICustomItem
    {
    }
}
