/*
 * Source data for generation: a given resource name and group id, disposed after use.
 */
using System;
namespace CyveZo.TransferableGenerator
{
    public interface IInputData : IDisposable
    {
        string GivenTransferableGroupResourceName { get; }
        string GivenTransferableGroupId { get; }
    }
}
