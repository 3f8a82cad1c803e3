namespace MilaBex.Studio
{
    /// <summary>Marks an editor's handler of its toolbar and shortcut actions.</summary>
    public interface IActionHandler
    {
    }
}
