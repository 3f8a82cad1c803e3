/*
 * Immutable holder of one float bone transform value, set by the constructor.
 */
namespace CyveZo.Editing
{
    public sealed class TransferableGroupBoneTransformParameterInfo
    {
        public float Value { get; private set; }

        public TransferableGroupBoneTransformParameterInfo(float value)
        {
            this.Value = value;
        }
    }
}
