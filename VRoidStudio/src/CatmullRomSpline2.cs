/*
 * Evaluates one point of a 2D Catmull-Rom segment between p1 and p2, with knot spacing taken from
 * point distances raised to alpha. It uses the Barry–Goldman pyramid: three linear blends, then
 * two, then one.
 */
using UnityEngine;

namespace VRoidStudio
{
	
	internal static class CatmullRomSpline2
	{

		public static Vector2 Calc(float alpha, Vector2 p0, Vector2 p1, Vector2 p2, Vector2 p3, float r)
		{
			float t0 = 0f;
			float t1 = GetT (alpha, t0, p0, p1);
			float t2 = GetT (alpha, t1, p1, p2);
			float t3 = GetT (alpha, t2, p2, p3);

			// r from 0 to 1 maps onto the knot interval [t1, t2], so r=0 yields p1 and r=1 yields
			// p2.
			float t = t1 + (t2 - t1) * r;

			Vector2 A1 = (t1 - t) / (t1 - t0) * p0 + (t - t0) / (t1 - t0) * p1;
			Vector2 A2 = (t2 - t) / (t2 - t1) * p1 + (t - t1) / (t2 - t1) * p2;
			Vector2 A3 = (t3 - t) / (t3 - t2) * p2 + (t - t2) / (t3 - t2) * p3;

			Vector2 B1 = (t2 - t) / (t2 - t0) * A1 + (t - t0) / (t2 - t0) * A2;
			Vector2 B2 = (t3 - t) / (t3 - t1) * A2 + (t - t1) / (t3 - t1) * A3;

			return (t2 - t) / (t2 - t1) * B1 + (t - t1) / (t2 - t1) * B2;
		}

		private static float GetT(float alpha, float t, Vector2 p0, Vector2 p1)
		{
			var d = p1 - p0;
			float a = d.x * d.x + d.y * d.y;
			float b = Mathf.Sqrt (a);
			// With alpha 0.5 the knot step is the square root of the distance (centripetal). Alpha
			// 0 gives uniform spacing and alpha 1 gives chordal spacing.
			float c = Mathf.Pow (b, alpha);

			return (c + t);
		}
	}
}
