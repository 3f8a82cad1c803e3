/*
 * Converts between a quaternion and its logarithm stored in a Vector4, where w holds the log of
 * the norm and xyz holds the unit axis times acos(w / norm). Exp reverses Log; a 90 degree turn
 * about Y logs to (0, π/4, 0, 0).
 */
namespace CyveZo.Common.Algorithm
{
    using Unity = UnityEngine;
    public static class QuaternionUtil
    {
        public static Unity.Quaternion Exp(Unity.Vector4 logQuat)
        {
            var q = new Unity.Vector3(logQuat.x, logQuat.y, logQuat.z);
            var theta = q.magnitude;

            // A near-zero vector part gives identity, and w is ignored.
            if (theta < Unity.Mathf.Epsilon)
            {
                return Unity.Quaternion.identity;
            }

            var amp = Unity.Mathf.Exp(logQuat.w);

            var (newW, newVector) = (amp * Unity.Mathf.Cos(theta), amp * q / theta * Unity.Mathf.Sin(theta));

            Unity.Quaternion expQuat;
            expQuat.x = newVector.x;
            expQuat.y = newVector.y;
            expQuat.z = newVector.z;
            expQuat.w = newW;

            return expQuat;
        }

        public static Unity.Vector4 Log(Unity.Quaternion quat)
        {
            var newW = Unity.Mathf.Sqrt(quat.x * quat.x + quat.y * quat.y + quat.z * quat.z + quat.w * quat.w);
            var vector = new Unity.Vector3(quat.x, quat.y, quat.z);
            var theta = vector.magnitude;

            // Without a vector part there is no axis, so the zero log is returned and the norm is
            // dropped.
            if (theta < Unity.Mathf.Epsilon)
            {
                return Unity.Vector4.zero;
            }
            else
            {
                var (logW, logVector) = (Unity.Mathf.Log(newW), vector / theta * Unity.Mathf.Acos(quat.w / newW));

                Unity.Vector4 logQuat;
                logQuat.x = logVector.x;
                logQuat.y = logVector.y;
                logQuat.z = logVector.z;
                logQuat.w = logW;

                return logQuat;
            }
        }
    }
}
