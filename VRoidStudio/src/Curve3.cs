/*
 * Samples a 3D Catmull-Rom curve into a polyline, then returns positions, tangents and evenly
 * spaced samples by arc length. A second constructor also takes a meta vector per control point,
 * which is blended linearly along each segment. Those meta values are kept at the same indices as
 * the sampled points, so InterpolateWithMeta can return both. Unlike Curve, the last control point
 * is appended explicitly and its gap added to the length, and nothing is serialized.
 */
using System.Collections.Generic;
using UnityEngine;

namespace VRoidStudio
{

	/// <summary>
	/// カーブ（Catmull-Rom スプライン）を表現するクラスです.
	/// </summary>
	internal class Curve3
	{
		// 制御点群
		protected Vector3[] controlPoints;
		// カーブの座標のキャッシュ
		protected List<Vector3> curvePoints;
		// 経路長
		protected float length;

		private List<Vector3> metaCurvePoints;

		public Curve3()
		{
		}

		/// <summary>
		///  コピーコンストラクタ
		/// </summary>
		public Curve3(Curve3 other)
		{
			// Copies the arrays. metaCurvePoints stays null when the source was built without
			// metas.
			this.controlPoints = (Vector3[])other.controlPoints.Clone();
			this.curvePoints = new List<Vector3>(other.curvePoints);
			this.length = other.length;
			this.metaCurvePoints = other.metaCurvePoints != null ? new List<Vector3>(other.metaCurvePoints) : null;
		}

		public Curve3(Vector3[] cps, int maxDivision = 100, float minDistance = 0.02f)
		{
			// At least two points are needed, because the end tangents read cps[1] and
			// cps[Length-2].
			controlPoints = new Vector3[cps.Length + 2];

			for (int i = 0; i < cps.Length; i++)
			{
				controlPoints[i + 1] = cps[i];
			}

			controlPoints[0] = cps[0] * 2 - cps[1];
			controlPoints[cps.Length + 1] = cps[cps.Length - 1] * 2 - cps[cps.Length - 2];

			curvePoints = new List<Vector3>();
			var bef = new Vector3();

			for (int i = 0; i + 3 < controlPoints.Length; i++)
			{
				var p0 = controlPoints[i];
				var p1 = controlPoints[i + 1];
				var p2 = controlPoints[i + 2];
				var p3 = controlPoints[i + 3];

				// Samples r from 0 up to (maxDivision-2)/maxDivision. A segment's end comes from
				// the next segment's start, and the curve's end comes from the append after the
				// loop.
				for (int div = 0; div < maxDivision - 1; div++)
				{
					float tempD = 1f * div / maxDivision;

					var tempV = CatmullRomSpline3.Calc(0.5f, p0, p1, p2, p3, tempD);

					// Only the very first sample is kept without a check. Later segment starts
					// must also pass the minDistance test, unlike in Curve.
					if (i == 0 && div == 0)
					{
						curvePoints.Add(tempV);
						bef = tempV;
					}
					else
					{
						// 最小距離よりも長い場合は採用
						float mag = (bef - tempV).magnitude;
						if (mag > minDistance)
						{
							curvePoints.Add(tempV);
							bef = tempV;

							length += mag;
						}
					}
				}
			}

			// The true end point is added without the distance test, so the curve always ends
			// exactly at the last control point. Its gap is then counted in length.
			curvePoints.Add(cps[cps.Length - 1]);

			if(curvePoints.Count >= 2)
				length += (curvePoints[curvePoints.Count - 1] - curvePoints[curvePoints.Count - 2]).magnitude;
		}

		/// <summary>
		/// init replaces the mirrored phantom start point, which lets the caller set the incoming
		/// direction at cps[0]. metas needs at least one entry per control point.
		/// </summary>
		public Curve3(Vector3[] cps, Vector3[] metas, Vector3 init, int maxDivision = 100, float minDistance = 0.02f)
		{
			controlPoints = new Vector3[cps.Length + 2];

			for (int i = 0; i < cps.Length; i++)
			{
				controlPoints[i + 1] = cps[i];
			}

			controlPoints[0] = init;
			controlPoints[cps.Length + 1] = cps[cps.Length - 1] * 2 - cps[cps.Length - 2];

			curvePoints = new List<Vector3>();
			metaCurvePoints = new List<Vector3>();
			var bef = new Vector3();

			for (int i = 0; i + 3 < controlPoints.Length; i++)
			{
				var p0 = controlPoints[i];
				var p1 = controlPoints[i + 1];
				var p2 = controlPoints[i + 2];
				var p3 = controlPoints[i + 3];

				for (int div = 0; div < maxDivision - 1; div++)
				{
					float tempD = 1f * div / maxDivision;

					var tempV = CatmullRomSpline3.Calc(0.5f, p0, p1, p2, p3, tempD);
					// The meta value is blended linearly in r from metas[i] at cps[i] towards
					// metas[i+1] at cps[i+1], not along the spline.
					var tempM = (1 - tempD) * metas[i] + tempD * metas[i + 1];

					if (i == 0 && div == 0)
					{
						curvePoints.Add(tempV);
						metaCurvePoints.Add(tempM);

						bef = tempV;
					}
					else
					{
						// 最小距離よりも長い場合は採用
						float mag = (bef - tempV).magnitude;
						if (mag > minDistance)
						{
							curvePoints.Add(tempV);
							// Each meta value is added with its point, so both lists keep the same
							// indices, which InterpolateWithMeta relies on.
							metaCurvePoints.Add(tempM);
							bef = tempV;

							length += mag;
						}
					}
				}
			}

			curvePoints.Add(cps[cps.Length - 1]);
			metaCurvePoints.Add(metas[metas.Length - 1]);

			if (curvePoints.Count >= 2)
				length += (curvePoints[curvePoints.Count - 1] - curvePoints[curvePoints.Count - 2]).magnitude;
		}


		public Vector3 Interpolate(float t)
		{
			// t is a fraction of length. For example, length 4 and t=0.5 give a target arc length
			// of 2.
			var i = t * length;
			float pos = 0;

			for (int tt = 1; tt < curvePoints.Count; tt++)
			{
				var ct = (curvePoints[tt - 1] - curvePoints[tt]).magnitude;

				pos += ct;

                // 目的点が区切り同士の位置の間に存在する場合は計算
                if (i <= pos)
                {

					// lerpNum is 0 at the segment's far end and 1 at its near end. With running
					// totals 1.5 then 2.5 and a target of 2, lerpNum=(2.5-2)/1=0.5, which blends
					// the two points equally.
					var lerpNum = (pos - i) / ct;

					return lerpNum * curvePoints[tt - 1] + (1 - lerpNum) * curvePoints[tt];
				}
			}

			return curvePoints[curvePoints.Count - 1];
		}

		public Vector3 InterpolateWithMeta(float t, out Vector3 meta)
		{
			var i = t * length;
			float pos = 0;

			for (int tt = 1; tt < curvePoints.Count; tt++)
			{
				var ct = (curvePoints[tt - 1] - curvePoints[tt]).magnitude;

				pos += ct;

				// 目的点が区切り同士の位置の間に存在する場合は計算
				if (i <= pos)
				{

					var lerpNum = (pos - i) / ct;

					// The meta value uses the same weights and index as the position.
					meta = lerpNum * metaCurvePoints[tt - 1] + (1 - lerpNum) * metaCurvePoints[tt];
					return lerpNum * curvePoints[tt - 1] + (1 - lerpNum) * curvePoints[tt];
				}
			}

			meta = metaCurvePoints[metaCurvePoints.Count - 1];
			return curvePoints[curvePoints.Count - 1];
		}

		public Vector3 Tangent(float t)
		{
			var i = t * length;
			float pos = 0;

			for (int tt = 0; tt < curvePoints.Count - 1; tt++)
			{
                var ct = curvePoints[tt + 1] - curvePoints[tt];

				pos += ct.magnitude;

                // 目的点が区切り同士の位置の間に存在する場合は計算
                if (i <= pos)
                {
					// Returns the direction of the segment that contains the target. It stays the
					// same across that segment rather than blending between segments.
					return ct.normalized;
				}
			}

			// This fallback needs at least two sampled points.
			return (curvePoints[curvePoints.Count - 1] - curvePoints[curvePoints.Count - 2]).normalized;
		}

		public List<Vector3> CurvePoints {
			get { return curvePoints; }
		}

		public int Count
		{
			get { return curvePoints.Count; }
		}

		public float Length
		{
			get { return length; }
		}

        public List<Vector3> Sample(int num)
        {
            var result = new List<Vector3> ();

            for (int i = 0; i < num; i++) {
				// Points are evenly spaced by arc length. With num 5, t runs 0, 0.25, 0.5, 0.75
				// and 1.
				result.Add(Interpolate((float)(i) / (num - 1)));
            }

            return result;
        }

    }
}
