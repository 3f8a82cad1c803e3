using System;

namespace CyveZo.TransferableGenerator
{
    /// <summary>
    /// Input of one specific collection generator, owned by whoever holds it and disposed after use.
    /// </summary>
    public interface ISourceData : IDisposable
    {
    }
}
