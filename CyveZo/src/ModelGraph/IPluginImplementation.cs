using System;

namespace CyveZo.ModelGraph
{
    /// <summary>
    /// The work of one plugin kind. Update reads the instance's inputs, writes its outputs and
    /// returns false while it is not finished (asynchronous work still running).
    /// </summary>
    public interface IPluginImplementation : IDisposable
    {
        void Initialize(PluginImplementationArgs args);
        bool Update(PluginImplementationArgs args, bool sync);
    }
}
