/*
 * Samples a Catmull-Rom curve through 2D control points into a polyline, then looks up points on
 * it by arc length or by x. Unity serializes only the raw control points and the two sampling
 * settings. OnAfterDeserialize rebuilds the padded control points, the sampled points and the
 * length from them. Each neighbouring pair of control points yields up to maxDivision samples; a
 * sample closer than minDistance to the last kept one is dropped.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace VRoidStudio
{
	
	/// <summary>
	/// カーブ（Catmull-Rom スプライン）を表現するクラスです.
	/// </summary>
	[System.Serializable]
	internal class Curve : ISerializationCallbackReceiver, ICloneable
	{

		// 制御点群
		protected Vector2[] controlPoints;
		[SerializeField]
		protected Vector2[] rawControlPoints;
		// カーブの座標のキャッシュ
		protected List<Vector2> curvePoints;
		// 経路長
		protected float length;

		[SerializeField]
		private int maxDivision;
		[SerializeField]
		private float minDistance;

		public Curve()
		{
		}

		/// <summary>
		///  コピーコンストラクタ
		/// </summary>
		public Curve(Curve other)
		{
			// Copies the arrays and the list, so the copy can be changed without affecting the
			// source. The arrays of other are read directly, so other must already be initialized.
			this.rawControlPoints = (Vector2[])other.rawControlPoints.Clone ();
			this.controlPoints = (Vector2[])other.controlPoints.Clone ();
			this.curvePoints = new List<Vector2> ( other.curvePoints );
			this.length = other.length;
			this.maxDivision = other.maxDivision;
			this.minDistance = other.minDistance;
		}

		public Curve(Vector2[] cps, int maxDivision = 100, float minDistance = 0.01f)
		{
			rawControlPoints = (Vector2[]) cps.Clone ();
			Initialize (cps, maxDivision, minDistance);
		}

		private void Initialize(Vector2[] cps, int maxDivision = 100, float minDistance = 0.01f)
		{
			if (cps == null) {
				return;
			}

			// With fewer than two points, every derived field is left unset.
			if (cps.Length < 2) {
				return;
			}

			this.maxDivision = maxDivision;
			this.minDistance = minDistance;

			controlPoints = new Vector2[cps.Length + 2];

			for (int i = 0; i < cps.Length; i++) {
				controlPoints [i + 1] = cps [i];
			}

			// Phantom end points mirror the neighbour through the end point. For example,
			// cps[0]=(0,0) and cps[1]=(1,0) give (-1,0), so the segments starting at the first
			// real point and ending at the last one can be evaluated.
			controlPoints [0] = cps [0] * 2 - cps [1];
			controlPoints [cps.Length + 1] = cps [cps.Length - 1] * 2 - cps [cps.Length - 2];

			curvePoints = new List<Vector2> ();
			Vector2 bef = new Vector2 ();

			// One segment per neighbouring pair of real points: n points give n+2 entries and n-1
			// segments.
			for (int i = 0; i + 3 < controlPoints.Length; i++) {
				var p0 = controlPoints [i];
				var p1 = controlPoints [i + 1];
				var p2 = controlPoints [i + 2];
				var p3 = controlPoints [i + 3];

				for (int div = 0; div < maxDivision; div++) {
					// r runs 0, 1/maxDivision, and so on up to (maxDivision-1)/maxDivision. A
					// segment's end is reached as the next segment's r=0.
					float tempD = 1f * div / maxDivision;

					var tempV = CatmullRomSpline2.Calc (0.5f, p0, p1, p2, p3, tempD);

					// The first sample of every segment is kept without the distance test, and its
					// distance is not added to length.
					if (div == 0) {
						curvePoints.Add (tempV);
						bef = tempV;
					} else {
						// 最小距離よりも長い場合は採用
						float mag = (bef - tempV).magnitude;
						if (mag > minDistance) {
							curvePoints.Add (tempV);
							bef = tempV;

							length += mag;
						}
					}
				}
			}
		}


		public Vector2 Interpolate(float t)
		{
			// Maps t in [0,1] to a target arc length, then walks the polyline and blends the first
			// segment whose running total reaches that target. For example, length 10 and t=0.25
			// target 2.5; with running totals 2 then 3, lerpNum=(3-2.5)/1=0.5, which gives the
			// midpoint.
			var i = t * length;
			float pos = 0;

			for (int tt = 1; tt < curvePoints.Count; tt++) {
				var ct = (curvePoints [tt - 1] - curvePoints [tt]).magnitude;

				pos += ct;

                // 目的点が区切り同士の位置の間に存在する場合は計算
                if (i <= pos)
                {

					var lerpNum = (pos - i) / ct;

					return lerpNum * curvePoints[tt - 1] + (1 - lerpNum) * curvePoints[tt];
				}
			}
 
			// A target beyond the summed segment lengths, such as t>1, returns the last sampled
			// point.
			return curvePoints [curvePoints.Count - 1];
		}

		public Vector2 InterpolateX(float t)
		{
			var i = t;
			float pos = 0;

			for (int tt = 1; tt < curvePoints.Count; tt++) {
				// Performs the same walk using x differences instead of distances, so t is
				// measured as an x offset from the first sampled point, not as a fraction of the
				// length.
				var ct = (curvePoints [tt].x - curvePoints [tt - 1].x);

				pos += ct;

				// 目的点が区切り同士の位置の間に存在する場合は計算
				if (i <= pos) {

					var lerpNum = (pos - i) / ct;

					return lerpNum * curvePoints [tt - 1] + (1 - lerpNum) * curvePoints [tt];
				}
			}
			return curvePoints [curvePoints.Count - 1];
		}

		public int Count
		{
			get { return curvePoints.Count; }
		}


		/// <summary>
		/// Serialize の前に呼び出されます
		/// </summary>
		public void OnBeforeSerialize()
		{
		}


		/// <summary>
		/// Deserialize の後に呼び出されます
		/// </summary>
		public void OnAfterDeserialize()
		{
			// controlPoints, curvePoints and length are not serialized, so they are rebuilt here
			// from the serialized fields.
			Initialize (rawControlPoints, maxDivision, minDistance);
		}
		
		public object Clone() {
			return new Curve (this);
		}

		public Vector2[] ControlPoints {
			get { return this.controlPoints; }
			set { this.controlPoints = value; }
		}
	}
}
