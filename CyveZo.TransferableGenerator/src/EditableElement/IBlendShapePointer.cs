/*
 * Points to a blend shape value by value id and blend shape key.
 */
using CyveZo.AssetStorage;
using CyveZo.Common.AssetTypes;

namespace CyveZo.TransferableGenerator.EditableElement
{
    public interface IBlendShapePointer : IPointer
    {
        string ValueId { get; }
        BlendShapeKey BlendShapeKey { get; }
    }
}
