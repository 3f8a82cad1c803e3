using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.Query
{
    /// <summary>
    /// A read-only question asked of the active model; Context.ExecuteSyncQuery runs it at once.
    /// </summary>
    public interface ISyncQuery<out T>
    {
        T Execute(Model model);
    }
}
