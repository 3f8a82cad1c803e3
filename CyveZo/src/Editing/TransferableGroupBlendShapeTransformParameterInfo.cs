/*
 * Immutable holder of one float blend shape transform value, set by the constructor.
 */
namespace CyveZo.Editing
{
    public sealed class TransferableGroupBlendShapeTransformParameterInfo
    {
        public float Value { get; private set; }

        public TransferableGroupBlendShapeTransformParameterInfo(float value)
        {
            this.Value = value;
        }
    }
}
