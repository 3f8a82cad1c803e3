/*
 * Samples a spline through 2D control points once, at construction, using CatmullRomSpline2Util
 * for each segment. The result is a polyline whose points each carry their distance from the
 * previous kept point, and lookups run along that polyline. Interpolate maps a 0–1 fraction of the
 * total sampled length to a point, and InterpolateX walks the same samples by x distance instead.
 * Nothing changes after construction: the fields are private, there are no setters, and the public
 * array properties return copies. Equality looks only at the raw control points and the two
 * sampling parameters, from which everything else is derived.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CyveZo.Common.Types
{
    /// <summary>
    /// 曲線のうち，hermite曲線を使って複数点を繋いでいるものを扱える．
    /// 負荷を減らす・精度を上げるパラメータのほかに操作点を扱える．
    /// きれいに外向きになるように作るには点の取り方に気を配る必要があるので注意
    /// </summary>
    public sealed class Curve2 : System.IEquatable<Curve2>
    {
        /// <summary>
        /// Hermite曲線を作るのに利用する，始点と終点をリファインされたControl Point．
        /// 配列長は (cps.Length + 2).
        /// </summary>
        Vector2[] controlPoints;

        /// <summary>
        /// 操作点を外部から与えたい場合，もとのセットを持っておかないと再計算に渡すデータがなくなるので持っておく．
        /// </summary> 
        Vector2[] rawControlPoints;

        /// <summary>
        /// P(t)を求めるために，曲線の点とそれまでの長さ (d) を持っておく
        /// </summary>
        CurvePoint[] curvePoints;

        /// <summary>
        /// 曲線の長さ
        /// </summary>
        float length;

        /// <summary>
        /// Hermite曲線の分割数
        /// </summary>
        int maxDivision;

        /// <summary>
        /// Hermite曲線の分割距離のしきい値
        /// </summary>
        float minDistance;

        /// <summary>
        /// 操作点を保持する配列を公開
        /// </summary>
        public Vector2[] RawControlPoints
        {
            get
            {
                return rawControlPoints.ToArray();
            }
        }

        /// <summary>
        /// Hermite曲線の開始・終了位置の調整に使われる点を保持する配列を公開
        /// </summary>
        public Vector2[] ControlPoints
        {
            get
            {
                return controlPoints.ToArray();
            }
        }

        /// <summary>
        /// 曲線の最大分割数
        /// </summary>
        public int MaxDivision
        {
            get
            {
                return maxDivision;
            }
        }

        /// <summary>
        /// 曲線の分割を行うときの点間の距離の最小値
        /// </summary> 
        public float MinDistance
        {
            get
            {
                return minDistance;
            }
        }

        /// <summary>
        /// deepcopyコンストラクタ
        /// </summary>
        /// <param name="other">コピーをするもとオブジェクト</param>
        public Curve2(Curve2 other)
        {
            // Array.Clone is shallow, but Vector2 and CurvePoint are structs, so the copied arrays
            // hold independent values; nothing is resampled.
            rawControlPoints = (Vector2[])other.rawControlPoints.Clone();
            controlPoints = (Vector2[])other.controlPoints.Clone();
            curvePoints = (CurvePoint[])other.curvePoints.Clone();
            length = other.length;
            maxDivision = other.maxDivision;
            minDistance = other.minDistance;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cps">操作点</param>
        /// <param name="maxDivision">曲線の最大分割数</param>
        /// <param name="minDistance">曲線の分割を行うときの点間の距離の最小値</param>
        public Curve2(Vector2[] cps, int maxDivision = 100, float minDistance = 0.01f)
        {
            // The caller's array is copied before sampling, so later edits to it do not change
            // this curve. With fewer than two points, Initialize returns early and the curve keeps
            // its default fields: no control points or samples, zero length and zero parameters.
            rawControlPoints = (Vector2[])cps.Clone();
            Initialize(cps, maxDivision, minDistance);
        }

        /// <summary>
        /// Hermite曲線のコンストラクタ
        /// </summary>
        /// <param name="cps">操作点配列</param>
        /// <param name="maxDivision">ひとつのHermite曲線(ControlPointが4点ひとセットの最小単位)を何分割するか</param>
        /// <param name="minDistance">曲線の分割を行う際の点間の最小距離</param>
        void Initialize(Vector2[] cps, int maxDivision, float minDistance)
        {
            if (cps == null)
            {
                return;
            }

            if (cps.Length < 2)
            {
                return;
            }

            this.maxDivision = maxDivision;
            this.minDistance = minDistance;

            // One extra point is added at each end by reflecting the neighbouring point through
            // the endpoint. Example: cps (0,0), (1,0), (2,0) gives controlPoints (-1,0), (0,0),
            // (1,0), (2,0), (3,0).
            controlPoints = new Vector2[cps.Length + 2];
            for (int i = 0; i < cps.Length; ++i)
            {
                controlPoints[i + 1] = cps[i];
            }
            controlPoints[0] = cps[0] * 2 - cps[1];
            controlPoints[cps.Length + 1] = cps[cps.Length - 1] * 2 - cps[cps.Length - 2];

            List<CurvePoint> TempList = new List<CurvePoint>(controlPoints.Length * maxDivision);

            Vector2 last = default(Vector2);
            // Each window of four consecutive control points is one segment running between its
            // middle two, so there are cps.Length - 1 segments. In the example above, the windows
            // start at 0 and 1.
            for (int i = 0; i + 3 < controlPoints.Length; ++i)
            {
                Vector2 p1 = controlPoints[i];
                Vector2 p2 = controlPoints[i + 1];
                Vector2 p3 = controlPoints[i + 2];
                Vector2 p4 = controlPoints[i + 3];

                float c10, c11, c12, c13;
                // Four coefficients are computed once per segment and reused by Calc for every t
                // in that segment.
                CyveZo.Common.Algorithm.CatmullRomSpline2Util.PreCalc(0.5f, ref p1, ref p2, ref p3, ref p4, out c10, out c11, out c12, out c13);

                for (int j = 0; j < maxDivision; ++j)
                {
                    // t runs from 0 to (maxDivision - 1) / maxDivision and never reaches 1; the
                    // end of a segment is where the next one starts at j = 0.
                    float t = (1.0f * j) / maxDivision;

                    Vector2 dp = CyveZo.Common.Algorithm.CatmullRomSpline2Util.Calc(c10, c11, c12, c13, ref p1, ref p2, ref p3, ref p4, t);

                    if (j == 0)
                    {
                        float dLen = (i == 0) ? 0 : (last - dp).magnitude;
                        last = dp;
                        // The start of every segment is always added, with d measured from the last
                        // kept sample (0 for the first segment), even when it lies at the same spot.
                        // Samples with d = 0 add nothing to length.
                        length += dLen;
                        TempList.Add(new CurvePoint { position = dp, d = dLen });
                    }
                    else
                    {
                        float dLen = (last - dp).magnitude;
                        // Inner samples closer than minDistance to the last kept sample are
                        // dropped, and the next distance is measured from that kept point, so d is
                        // always the chord from the previous stored sample. If a segment's samples
                        // lie about 0.0025 apart, a minDistance of 0.01 keeps about one in five.
                        if (dLen > minDistance)
                        {
                            last = dp;
                            length += dLen;
                            TempList.Add(new CurvePoint { position = dp, d = dLen });
                        }
                    }
                }
            }

            // curvePoints[0] always has d = 0, so the d values after it sum to length.
            curvePoints = TempList.ToArray();
        }

        /// <summary>
        /// 曲線上の合成値を得る
        /// </summary>
        /// <param name="t">0～1</param>
        /// <returns></returns>
        public Vector2 Interpolate(float t)
        {
            // dist is the target arc length along the samples. The loop adds up each sample's d
            // until the running total reaches dist, then blends the two samples on either side by
            // distance.
            float dist = t * length;
            float dist2 = 0;

            for (int i = 1; i < curvePoints.Length; ++i)
            {
                var cp = curvePoints[i];

                dist2 += cp.d;
                if (dist <= dist2)
                {
                    // t2 is the share of the step still left after dist, so it weights the earlier
                    // sample. Example: a step with d = 1 ending at running total 3 and dist 2.25
                    // give t2 = 0.75, so the result is 0.75 × previous + 0.25 × current. t = 0
                    // gives t2 = 1 and returns the first sample.
                    float t2 = (dist2 - dist) / cp.d;
                    return t2 * (curvePoints[i - 1].position) + (1.0f - t2) * (cp.position);
                }
            }
            {
                // Reached when dist is beyond the summed distances, as with t above 1 or with
                // rounding at t = 1, or when there is only one sample; the last sample is
                // returned.
                return curvePoints[curvePoints.Length - 1].position;
            }
        }

        /// <summary>
        /// Works like Interpolate, but t is an x offset from the first sample's x, not a fraction,
        /// because the running total is the x difference from the first sample. With a first sample
        /// at x 0.2, t 0.5 selects the step where x reaches 0.7. The first step whose x offset
        /// reaches t wins, so the lookup follows x only while x grows along the samples.
        /// </summary>
        public Vector2 InterpolateX(float t)
        {
            float dist = t;
            float dist2 = 0;

            for (int i = 1; i < curvePoints.Length; ++i)
            {
                var cp = curvePoints[i];

                var dPosition = curvePoints[i].position.x - curvePoints[i - 1].position.x;
                dist2 += dPosition;
                if (dist <= dist2)
                {
                    // Blends by how far x still has to go to reach the end of the step, weighting
                    // the earlier sample by that share.
                    float t2 = (dist2 - dist) / dPosition;
                    return t2 * (curvePoints[i - 1].position) + (1.0f - t2) * (cp.position);
                }
            }
            {
                return curvePoints[curvePoints.Length - 1].position;
            }
        }

        public bool Equals(Curve2 obj)
        {
            if ((object)obj == null)
            {
                return false;
            }

            // The int values are converted to float for Mathf.Approximately.
            if (!Mathf.Approximately(maxDivision, obj.maxDivision))
            {
                return false;
            }

            if (!Mathf.Approximately(minDistance, obj.minDistance))
            {
                return false;
            }

            // controlPoints, curvePoints and length are not compared, because they are derived
            // from the raw points and the two parameters.
            if (rawControlPoints.Length != obj.rawControlPoints.Length)
            {
                return false;
            }

            // Mathf.Epsilon squared rounds to 0 in float, so any difference whose square does not
            // underflow makes the curves unequal.
            float epsPointSqrMagnitude = Mathf.Epsilon * Mathf.Epsilon;
            for (int i = 0; i < rawControlPoints.Length; ++i)
            {
                if ((rawControlPoints[i] - obj.rawControlPoints[i]).sqrMagnitude > epsPointSqrMagnitude)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A constant hash means equal curves always hash alike; every Curve2 shares one bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(System.Object obj)
        {
            if (!(obj is Curve2))
            {
                return false;
            }

            return Equals((Curve2)obj);
        }

        /// <summary>
        /// The casts to object avoid calling this operator recursively. Two nulls are equal and one
        /// null is not; otherwise Equals decides.
        /// </summary>
        public static bool operator ==(Curve2 lhs, Curve2 rhs)
        {
            if ((object)lhs == null && (object)rhs == null)
            {
                return true;
            }
            if ((object)lhs == null || (object)rhs == null)
            {
                return false;
            }
            return lhs.Equals(rhs);
        }

        // Define the is not equal to operator.
        public static bool operator !=(Curve2 lhs, Curve2 rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Hermite曲線上のサンプリング点
        /// </summary>
        private struct CurvePoint
        {
            /// <summary>
            /// Hermite曲線上のサンプリング点
            /// </summary>
            public Vector2 position;

            /// <summary>
            /// 直前のサンプリング点からの距離
            /// </summary>
            public float d;
        }
    }
}
