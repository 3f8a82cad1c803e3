/*
 * Two blend shape reference kinds: Value as 0 and BoneTransform as 1.
 */
namespace CyveZo.Common.SpecificTypes
{
    public enum BlendShapeReferenceType
    {
        Value,
        BoneTransform,  // ボーンのトランスフォーム
    }
}
