/*
 * Holds fixed min and max bounds for the X and Y position offset and for the parting bias, angle
 * and length. Every instance carries the same values, because they are readonly field
 * initializers.
 */
namespace CyveZo.Common.VRoidFileModelData.Beta {
    internal class BetaHairishParameter {
        internal readonly float PositionOffsetXMin = -0.5f;
        internal readonly float PositionOffsetXMax = 0.5f;
        internal readonly float PositionOffsetYMin = -1.0f;
        internal readonly float PositionOffsetYMax = 1.0f;

        internal readonly float PartingBiasMin = 0.0f;
        internal readonly float PartingBiasMax = 1.0f;

        internal readonly int PartingAngleMin = 0;
        internal readonly int PartingAngleMax = 180;

        internal readonly float PartingLengthMin = 0.0f;
        internal readonly float PartingLengthMax = 0.3f;

        /// <summary>
        /// Default only makes a new instance, since all the bounds come from the field
        /// initializers.
        /// </summary>
        internal static BetaHairishParameter Default() {
            return new BetaHairishParameter();
        }
    }
}
