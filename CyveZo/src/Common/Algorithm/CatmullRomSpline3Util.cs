/*
 * Evaluates one segment of a 3D Catmull-Rom spline. Knots advance by the 3D distance between
 * consecutive control points raised to alpha, and Calc weights the four points by nested linear
 * interpolations over those knots. PreCalc returns the knots alone, so they can be reused with the
 * knot-taking Calc across many r values.
 */
using UnityEngine;
using CyveZo.Common.Types;

namespace CyveZo.Common.Algorithm
{
    internal static class CatmullRomSpline3Util
    {
        public static void PreCalc(float alpha, ref Vector3 p0, ref Vector3 p1, ref Vector3 p2, ref Vector3 p3, out float t0, out float t1, out float t2, out float t3)
        {
            t0 = 0;
            t1 = GetT(alpha, t0, ref p0, ref p1);
            t2 = GetT(alpha, t1, ref p1, ref p2);
            t3 = GetT(alpha, t2, ref p2, ref p3);
        }


        public static Vector3 Calc(float alpha, ref Vector3 p0, ref Vector3 p1, ref Vector3 p2, ref Vector3 p3, float r)
        {
            float t0 = 0;
            float t1 = GetT(alpha, t0, ref p0, ref p1);
            float t2 = GetT(alpha, t1, ref p1, ref p2);
            float t3 = GetT(alpha, t2, ref p2, ref p3);

            return Calc(t0, t1, t2, t3, ref p0, ref p1, ref p2, ref p3, r);
        }

        /// <summary>
        /// The value r = 0 yields p1 and r = 1 yields p2, so the curve passes through the middle
        /// points while p0 and p3 only shape it. With a positive alpha, repeated consecutive points
        /// make the knot spans zero and the divisions below divide by zero.
        /// </summary>
        public static Vector3 Calc(float t0, float t1, float t2, float t3, ref Vector3 p0, ref Vector3 p1, ref Vector3 p2, ref Vector3 p3, float r)
        {
            // Reference) https://en.wikipedia.org/wiki/Centripetal_Catmull%E2%80%93Rom_spline

            float t = t1 + (t2 - t1) * r;
            float t0_t = t0 - t;
            float t1_t = t1 - t;
            float t2_t = t2 - t;
            float t3_t = t3 - t;
            float t1_t0 = t1 - t0;
            float t2_t1 = t2 - t1;
            float t3_t2 = t3 - t2;
            float t2_t0 = t2 - t0;
            float t3_t1 = t3 - t1;
            float t2_t1_1 = t2 - t1;

            // points
            float a1_k = t1_t / t1_t0;
            float a1_l = -t0_t / t1_t0;
            float a2_k = t2_t / t2_t1;
            float a2_l = -t1_t / t2_t1;
            float a3_k = t3_t / t3_t2;
            float a3_l = -t2_t / t3_t2;

            // These weights combine the first-level blends over [t0,t2] and [t1,t3]. The a3 pair
            // then blends those results over [t1,t2].
            float a1_dcd = t2_t / t2_t0;
            float a1_dcl = -t0_t / t2_t0;
            float a2_dcd = t3_t / t3_t1;
            float a2_dcl = -t1_t / t3_t1;
            float a3_dcd = t2_t / t2_t1_1;
            float a3_dcl = -t1_t / t2_t1_1;

            return (a3_dcd * a1_dcd * a1_k) * p0 +
                (a3_dcd * (a1_dcd * a1_l + a1_dcl * a2_k) + a3_dcl * a2_dcd * a3_dcd) * p1 +
                (a3_dcd * a1_dcl * a2_l + a3_dcl * (a2_dcd * a2_l + a2_dcl * a3_k)) * p2 +
                (a3_dcl * a2_dcl * a3_l) * p3;
        }

        /// <summary>
        /// For points (0,0,0) and (1,2,2), the distance is 3, so alpha 1 advances the knot by 3 and
        /// alpha 0.5 advances it by about 1.73.
        /// </summary>
        private static float GetT(float alpha, float t, ref Vector3 p0, ref Vector3 p1)
        {
            float dx = p1.x - p0.x;
            float dy = p1.y - p0.y;
            float dz = p1.z - p0.z;
            return Mathf.Pow(Mathf.Sqrt(dx * dx + dy * dy + dz * dz), alpha) + t;
        }
    }
}
