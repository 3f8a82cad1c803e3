using System.Collections.Generic;

namespace CyveZo.ModelGraph
{
    /// <summary>
    /// A plugin input that holds several references; the scheduler looks through its elements.
    /// </summary>
    public interface IPluginInputCollection : IEnumerable<object>
    {
    }
}
