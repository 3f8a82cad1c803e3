/*
 * Represents the change between two transforms as a position delta, a rotation in log space and a
 * scale delta, so differences can be scaled and summed linearly before being applied. Rotation
 * differences are local: Difference uses inverse(from) * to, and ApplyDifference right-multiplies
 * by the exponential of the log rotation.
 */
using CyveZo.Common.Types;

namespace CyveZo.Common.Algorithm
{
    public static class TransformUtil
    {
        public static TransformDifference Difference(Transform from, Transform to)
        {
            var position = to.Position - from.Position;
            // The relative rotation is expressed in the from transform's own frame, matching the
            // right-multiplication in ApplyDifference.
            var logRot = QuaternionUtil.Log(UnityEngine.Quaternion.Inverse(from.Rotation) * to.Rotation);
            var scale = to.Scale - from.Scale;
            return new TransformDifference(position, logRot, scale);
        }

        /// <summary>
        /// Position, scale and the rotation's logarithm are each multiplied by k; quaternion
        /// components are never scaled directly.
        /// </summary>
        public static TransformDifference MultiplyDifference(TransformDifference diff, float k)
        {
            var position = diff.Position * k;
            var logRot = diff.LogRotation * k;
            var scale = diff.Scale * k;
            return new TransformDifference(position, logRot, scale);
        }

        /// <summary>
        /// Computes diff1 + k * diff2 component-wise, e.g. for accumulating weighted differences.
        /// </summary>
        public static TransformDifference MultiplyAddDifference(TransformDifference diff1, TransformDifference diff2, float k)
        {
            var position = diff1.Position + diff2.Position * k;
            var logRot = diff1.LogRotation + diff2.LogRotation * k;
            var scale = diff1.Scale + diff2.Scale * k;
            return new TransformDifference(position, logRot, scale);
        }
        
        public static Transform ApplyDifference(Transform original, TransformDifference diff)
        {
            var position = original.Position + diff.Position;
            var rotation = QuaternionUtil.Exp(diff.LogRotation);
            var newRotation = original.Rotation * rotation;
            var scale = original.Scale + diff.Scale;
            return new Transform(position, newRotation, scale);
        }
    }
}
