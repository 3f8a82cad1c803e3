/*
 * Performs the same evaluation as the 2D version, but for Vector3. The pyramid is expanded into
 * one weight per control point, so each reciprocal knot gap is computed only once.
 */
using UnityEngine;

namespace VRoidStudio
{

	internal static class CatmullRomSpline3
	{

		public static Vector3 Calc(float alpha, Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float r)
		{
			float t0 = 0f;
			float t1 = GetT(alpha, t0, p0, p1);
			float t2 = GetT(alpha, t1, p1, p2);
			float t3 = GetT(alpha, t2, p2, p3);

			float t = t1 + (t2 - t1) * r;
			// Reciprocals of the knot gaps, reused in the weights below.
			var t10Inv = 1 / (t1 - t0);
			var t20Inv = 1 / (t2 - t0);
			var t21Inv = 1 / (t2 - t1);
			var t31Inv = 1 / (t3 - t1);
			var t32Inv = 1 / (t3 - t2);

			var tMt0 = t - t0;
			var t1Mt = t1 - t;
			var tMt1 = t - t1;
			var t2Mt = t2 - t;
			var tMt2 = t - t2;
			var t3Mt = t3 - t;

			// Each wN0/wN1 pair holds the two blend weights of one pyramid step. w50 and w51 form
			// the final step, (t2-t)/(t2-t1) and (t-t1)/(t2-t1).
			var w00 = t1Mt * t10Inv;
			var w01 = tMt0 * t10Inv;
			var w10 = t2Mt * t21Inv;
			var w11 = tMt1 * t21Inv;
			var w20 = t3Mt * t31Inv;
			var w21 = tMt1 * t31Inv;
			var w30 = t3Mt * t32Inv;
			var w31 = tMt2 * t32Inv;
			var w40 = t2Mt * t20Inv;
			var w41 = tMt0 * t20Inv;
			var w50 = t2Mt * t21Inv;
			var w51 = - t1Mt * t21Inv;

			// This is the expanded product of the three levels. For p0 only the chain w50·w40·w00
			// survives, because p0 feeds only A1 and A1 feeds only B1.
			return w50 * w40 * w00 * p0 + (w50 * (w40 * w01 + w41 * w10) + w51 * w20 * w50) * p1 + (w50 * w41 * w11 + w51 * (w20 * w11 + w21 * w30)) * p2 + w51 * w21 * w31 * p3;
		} 

		private static float GetT(float alpha, float t, Vector3 p0, Vector3 p1)
		{
			var d = p1 - p0;
			float a = d.x * d.x + d.y * d.y + d.z * d.z;
			float b = Mathf.Sqrt(a);
			float c = Mathf.Pow(b, alpha);

			return (c + t);
		}
	}

}
