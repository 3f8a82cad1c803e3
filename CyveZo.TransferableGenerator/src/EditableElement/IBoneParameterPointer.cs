/*
 * Points to a bone parameter by its parameter key.
 */
using CyveZo.AssetStorage;

namespace CyveZo.TransferableGenerator.EditableElement
{
    public interface IBoneParameterPointer : IPointer
    {
        string ParamKey { get; }
    }
}
