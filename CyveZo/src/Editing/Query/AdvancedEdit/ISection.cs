namespace CyveZo.Editing.Query.AdvancedEdit
{
    /// <summary>
    /// A node of the advanced-edit panel tree; the view picks its widget by the concrete type.
    /// </summary>
    public interface ISection
    {
        object Key { get; }
    }
}
