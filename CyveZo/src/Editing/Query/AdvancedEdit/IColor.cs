namespace CyveZo.Editing.Query.AdvancedEdit
{
    /// <summary>
    /// An entry of a colour group (colour, float, flag or sub-group); the view picks its widget by
    /// the concrete type.
    /// </summary>
    public interface IColor
    {
    }
}
