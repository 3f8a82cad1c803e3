/*
 * Builds a polyline approximation of a centripetal Catmull-Rom curve through given points, then
 * answers position, tangent and sample queries by arc length along that polyline. The point-array
 * constructors add one phantom point at each end and evaluate every span with
 * CatmullRomSpline3.Calc. They keep only samples farther than minDistance from the last kept one,
 * summing the kept gaps into length. Interpolate, InterpolateWithMeta and Tangent walk the kept
 * points, adding up segment lengths until they reach t times that total. The meta-aware
 * constructor also fills a list kept index-for-index with the curve points, which
 * InterpolateWithMeta blends with the same weights.
 */
using System.Collections.Generic;
using UnityEngine;
using CyveZo.Common.Algorithm;

namespace CyveZo.Common.Types
{
    // An implement of centripetal Catmull-Rom spline
    // Usage:
    //   Curve.Interpolate('0.5') means the middle position
    //   Curve.Tangent('0.5') means the tangent vector at the middle position

    public sealed class Curve3
    {
        /// <summary>
        /// Input points padded with one extra point at each end; element k+1 is input point k, so
        /// spans run between elements 1 and Length-2.
        /// </summary>
        protected UnityEngine.Vector3[] controlPoints;
        protected List<UnityEngine.Vector3> curvePoints;
        protected float length;

        // 메타 곡선. 포인트 선분 위에서 어떤 비율로 보간하는지를 나타낸다.
        private List<UnityEngine.Vector3> metaCurvePoints = null;

        public Curve3()
        {
        }

        /// <summary>
        /// Copies the control points, curve points and meta curve points into new containers.
        /// </summary>
        public Curve3(Curve3 other)
        {
            // Clone and the List copy constructor give this instance its own containers, so later
            // adds or removes on either curve's lists do not reach the other.
            controlPoints = (UnityEngine.Vector3[])other.controlPoints.Clone();
            curvePoints = new List<UnityEngine.Vector3>(other.curvePoints);
            length = other.length;
            metaCurvePoints = other.metaCurvePoints != null ? new List<UnityEngine.Vector3>(other.metaCurvePoints) : null;
        }

        /// <summary>
        /// cps needs at least two points, because cps[1] and cps[Length-2] are read for the phantom
        /// ends; maxDivision sets the samples tried per span and minDistance the smallest gap kept.
        /// </summary>
        public Curve3(UnityEngine.Vector3[] cps, int maxDivision = 100, float minDistance = 0.02f)
        {
            controlPoints = new UnityEngine.Vector3[cps.Length + 2];
            for (int i = 0; i < cps.Length; i++)
            {
                controlPoints[i + 1] = cps[i];
            }
            // The leading phantom is the second point mirrored through the first; e.g. cps
            // (0,0,0),(1,0,0) give (-1,0,0), so the first span has a neighbour on each side.
            controlPoints[0] = cps[0] * 2 - cps[1];
            controlPoints[cps.Length + 1] = cps[cps.Length - 1] * 2 - cps[cps.Length - 2];

            curvePoints = new List<UnityEngine.Vector3>();
            var prv = new UnityEngine.Vector3();
            for (int iSpl = 0; iSpl + 3 < controlPoints.Length; iSpl++)
            {
                for (int iDiv = 0; iDiv < maxDivision - 1; iDiv++)
                {
                    // r steps in units of 1/maxDivision from 0; each span's end point is produced
                    // as the next span's r = 0 sample.
                    float r = 1.0f * iDiv / maxDivision;
                    var cur = CatmullRomSpline3.Calc(0.5f, controlPoints[iSpl], controlPoints[iSpl + 1], controlPoints[iSpl + 2], controlPoints[iSpl + 3], r);
                    // The first sample is kept unconditionally to seed prv; after that a sample is
                    // kept only if it lies more than minDistance from the last kept one, and only
                    // kept gaps add to length.
                    if (iSpl == 0 && iDiv == 0)
                    {
                        curvePoints.Add(cur);
                        prv = cur;
                    }
                    else
                    {
                        float dist = (prv - cur).magnitude;
                        if (dist > minDistance)
                        {
                            curvePoints.Add(cur);
                            prv = cur;
                            length += dist;
                        }
                    }
                }
            }

            // The final input point is appended directly because r never reaches 1 on the last
            // span; its closing gap is added to length even when shorter than minDistance.
            curvePoints.Add(cps[cps.Length - 1]);
            if (curvePoints.Count >= 2)
            {
                length += (curvePoints[curvePoints.Count - 1] - curvePoints[curvePoints.Count - 2]).magnitude;
            }
        }

        /// <summary>
        /// init replaces the mirrored leading phantom, and metas needs at least cps.Length entries:
        /// span k blends metas[k] and metas[k+1] linearly by the same r, and the last entry closes
        /// the meta list.
        /// </summary>
        public Curve3(UnityEngine.Vector3[] cps, UnityEngine.Vector3[] metas, UnityEngine.Vector3 init, int maxDivision = 100, float minDistance = 0.02f)
        {
            controlPoints = new UnityEngine.Vector3[cps.Length + 2];
            for (int i = 0; i < cps.Length; i++)
            {
                controlPoints[i + 1] = cps[i];
            }
            controlPoints[0] = init;
            controlPoints[cps.Length + 1] = cps[cps.Length - 1] * 2 - cps[cps.Length - 2];

            curvePoints = new List<UnityEngine.Vector3>();
            metaCurvePoints = new List<UnityEngine.Vector3>();
            var prv = new UnityEngine.Vector3();
            for (int iSpl = 0; iSpl + 3 < controlPoints.Length; iSpl++)
            {
                for (int iDiv = 0; iDiv < maxDivision - 1; iDiv++)
                {
                    float r = 1.0f * iDiv / maxDivision;
                    var cur = CatmullRomSpline3.Calc(0.5f, controlPoints[iSpl], controlPoints[iSpl + 1], controlPoints[iSpl + 2], controlPoints[iSpl + 3], r);
                    var curMeta = (1 - r) * metas[iSpl] + r * metas[iSpl + 1];
                    if (iSpl == 0 && iDiv == 0)
                    {
                        curvePoints.Add(cur);
                        metaCurvePoints.Add(curMeta);
                        prv = cur;
                    }
                    else
                    {
                        float d = (prv - cur).magnitude;
                        if (d > minDistance)
                        {
                            curvePoints.Add(cur);
                            metaCurvePoints.Add(curMeta);
                            prv = cur;
                            length += d;
                        }
                    }
                }
            }

            curvePoints.Add(cps[cps.Length - 1]);
            metaCurvePoints.Add(metas[metas.Length - 1]);
            if (curvePoints.Count >= 2)
            {
                length += (curvePoints[curvePoints.Count - 1] - curvePoints[curvePoints.Count - 2]).magnitude;
            }
        }

        /// <summary>
        /// Finds the first segment whose cumulative end reaches t * Length and blends its
        /// endpoints; e.g. segments of length 3 and 2 with t = 0.8 give target 4, reached at dist 5
        /// with d 2, so r = 0.5, the midpoint of the second segment.
        /// </summary>
        public UnityEngine.Vector3 Interpolate(float t)
        {
            float length = t * this.length;
            float dist = 0;
            for (int i = 1; i < curvePoints.Count; i++)
            {
                float d = (curvePoints[i - 1] - curvePoints[i]).magnitude;
                dist += d;
                if (length <= dist)
                {
                    float r = (dist - length) / d;
                    return r * curvePoints[i - 1] + (1 - r) * curvePoints[i];
                }
            }
            return curvePoints[curvePoints.Count - 1];
        }

        /// <summary>
        /// Uses the same search and the same r as Interpolate, so it needs a curve built with metas
        /// or a copy of one.
        /// </summary>
        public UnityEngine.Vector3 InterpolateWithMeta(float t, out UnityEngine.Vector3 meta)
        {
            float length = t * this.length;
            float dist = 0;
            for (int i = 1; i < curvePoints.Count; i++)
            {
                float d = (curvePoints[i - 1] - curvePoints[i]).magnitude;
                dist += d;
                if (length <= dist)
                {
                    float r = (dist - length) / d;
                    meta = r * metaCurvePoints[i - 1] + (1 - r) * metaCurvePoints[i];
                    return r * curvePoints[i - 1] + (1 - r) * curvePoints[i];
                }
            }
            meta = metaCurvePoints[metaCurvePoints.Count - 1];
            return curvePoints[curvePoints.Count - 1];
        }

        /// <summary>
        /// Returns the unit direction of the first segment whose cumulative end reaches t * Length,
        /// so the tangent is constant along each segment; the fallback reads the last two kept
        /// points.
        /// </summary>
        public UnityEngine.Vector3 Tangent(float t)
        {
            float length = t * this.length;
            float dist = 0;
            for (int i = 0; i < curvePoints.Count - 1; i++)
            {
                var v = curvePoints[i + 1] - curvePoints[i];
                dist += v.magnitude;
                if (length <= dist)
                {
                    return v.normalized;
                }
            }
            return (curvePoints[curvePoints.Count - 1] - curvePoints[curvePoints.Count - 2]).normalized;
        }

        public List<UnityEngine.Vector3> CurvePoints => curvePoints;
        public int Count => curvePoints.Count;
        public float Length => length;

        /// <summary>
        /// Returns num points at arc-length fractions i / (num - 1); e.g. num = 5 gives t = 0,
        /// 0.25, 0.5, 0.75 and 1.
        /// </summary>
        public List<UnityEngine.Vector3> Sample(int num)
        {
            var result = new List<UnityEngine.Vector3>();
            for (int i = 0; i < num; ++i)
            {
                result.Add(Interpolate((float)i / (num - 1)));
            }

            return result;
        }

        /// <summary>
        /// 데이터를 통과하는 Catmull-Rom 곡선을 만들어내는 계산식.
        /// alpha(통상 0.5) 외에는 별로 사용처가 없는 것 같은데... 함수로서 이것으로 끝내기에는 아름답지 않으니까 캡슐화한다.
        /// </summary>
        internal static class CatmullRomSpline3
        {
            /// <summary>
            /// Catmull-Rom 곡선을 만들어낸다.
            /// 곡선의 Interpolation Option은 alpha로 지정한다. alpha = 0.5가 standard centripetal.
            /// r은 보간하는 위치의 비율이다. 0이면 p1, 1이면 p2의 위치가 된다.
            /// </summary>
            public static UnityEngine.Vector3 Calc(float alpha, UnityEngine.Vector3 p0, UnityEngine.Vector3 p1, UnityEngine.Vector3 p2, UnityEngine.Vector3 p3, float r)
            {
                // Each knot adds the distance between consecutive points raised to alpha; with
                // alpha 0.5 and a gap of 4 between p0 and p1, t1 = 2.
                float t0 = 0;
                float t1 = GetT(alpha, t0, p0, p1);
                float t2 = GetT(alpha, t1, p1, p2);
                float t3 = GetT(alpha, t2, p2, p3);

                // t1과 t2 사이에서 r.
                float t = t1 + (t2 - t1) * r;

                // rescale.
                float der_t0 = t0 - t;
                float der_t1 = t1 - t;
                float der_t2 = t2 - t;
                float der_t3 = t3 - t;

                // knot intervals.
                float vt10 = t1 - t0;
                float vt21 = t2 - t1;
                float vt32 = t3 - t2;
                float vt20 = t2 - t0;
                float vt31 = t3 - t1;

                // blend ratios.
                float r01 = der_t1 / vt10;
                // Each pair such as r01 and r10 sums to 1, e.g. (t1 - t) + (t - t0) over t1 - t0,
                // so every level of the nested blend is an affine combination of points.
                float r10 = -der_t0 / vt10;
                float r12 = der_t2 / vt21;
                float r21 = -der_t1 / vt21;
                float r23 = der_t3 / vt32;
                float r32 = -der_t2 / vt32;

                float r02 = der_t2 / vt20;
                float r20 = -der_t0 / vt20;
                float r13 = der_t3 / vt31;
                float r31 = -der_t1 / vt31;

                // merge the nested linear blends via r12 and r21.
                return
                    r12 * r02 * r01 * p0 +
                    (r12 * (r02 * r10 + r20 * r12) + r21 * r13 * r12) * p1 +
                    (r12 * r20 * r21 + r21 * (r13 * r21 + r31 * r23)) * p2 +
                    r21 * r31 * r32 * p3;
            }

            /// <summary>
            /// P0とP1との間の距離をalpha乗して、tと足したものを返す。
            /// </summary>
            private static float GetT(float alpha, float t, Vector3 p0, Vector3 p1)
            {
                float dx = p1.x - p0.x;
                float dy = p1.y - p0.y;
                float dz = p1.z - p0.z;
                // Equals the distance between p0 and p1 raised to alpha, plus t.
                return Mathf.Pow(Mathf.Sqrt(dx * dx + dy * dy + dz * dz), alpha) + t;
            }
        }
    }
}
