/*
 * Clusters visible hair strands into at most a requested number of groups by repeatedly merging
 * the most similar pair. Init loads each strand's control points into two maps keyed by strand id.
 * Each round, CalcSimilarities scores every pair with a length-normalised dynamic time warping
 * distance, scaled by a UV-based weight, and sorts the pairs ascending. Merge then replaces the
 * closest pair with one averaged strand whose key is both ids joined together. The result maps
 * each group key to the original strand ids it contains, and both maps are rebuilt from scratch on
 * every Generate call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;

namespace CyveZo.Common.Algorithm
{
    internal sealed class HairBoneGroupGenerator
    {
        public Dictionary<string, List<string>> Generate(Transferable transferable, int groupCount = 20, float edge = 0.8f)
        {
            Init(transferable);
            // Runs one pairwise pass and one merge per round until the count is at or below
            // groupCount; with groupCount strands or fewer, the initial one-strand groups come
            // back unchanged.
            while (_mergedHairPointsMap.Count > groupCount)
            {
                Merge(CalcSimilarities(edge));
            }

            // This is the instance's own dictionary, so the next Generate call clears the contents
            // the caller holds.
            return _mergedHairIdsMap;
        }

        private void Init(Transferable transferable)
        {
            _mergedHairIdsMap.Clear();
            _mergedHairPointsMap.Clear();
            foreach (var hairGroup in transferable.Collection.Addition.Hair.HairGroups.Values)
            {
                // Hidden groups, hidden strands and strands with no control points are skipped, so
                // every stored strand has at least one point.
                if (!hairGroup.Body.IsVisible) continue;

                foreach (var hairStrand in hairGroup.Body.HairStrands)
                {
                    if (!hairStrand.IsVisible) continue;

                    var hairPoints = hairStrand.ControlPoints;
                    if (hairPoints.Count == 0) continue;

                    _mergedHairIdsMap.Add(hairStrand.Id, new List<string>{hairStrand.Id});
                    var deoffsetedHairPoints = new List<ControlPoint>();

                    foreach (var hairPoint in hairPoints)
                    {
                        var deoffsetedPoint = new ControlPoint();
                        // Doubling y makes vertical separation count twice in the squared
                        // distances used later; normals and UVs are copied unchanged.
                        deoffsetedPoint.Point = new Vector3(hairPoint.Point.x, hairPoint.Point.y * 2f, hairPoint.Point.z);
                        deoffsetedPoint.Normal = new Vector3(hairPoint.Normal.x, hairPoint.Normal.y, hairPoint.Normal.z);
                        deoffsetedPoint.Uv = new Vector2(hairPoint.Uv.x, hairPoint.Uv.y);
                        deoffsetedHairPoints.Add(deoffsetedPoint);
                    }

                    _mergedHairPointsMap.Add(hairStrand.Id, deoffsetedHairPoints);
                }
            }
        }

        private List<Tuple<double, string, string>> CalcSimilarities(float edge)
        {
            _similarities.Clear();
            var hairIds = _mergedHairPointsMap.Keys.ToList();
            for (var i = 0; i < hairIds.Count; i++)
            {
                var hairIdA = hairIds[i];
                var hairPointsA = _mergedHairPointsMap[hairIdA];
                // Weight A is computed once per outer strand, while weight B is recomputed for
                // each pair.
                var dirWeightA = DirectionWeight(hairPointsA, edge);
                for (var j = i + 1; j < hairIds.Count; j++)
                {
                    var hairIdB = hairIds[j];
                    var hairPointsB = _mergedHairPointsMap[hairIdB];
                    var dist = DynamicTimeWarping(hairPointsA, hairPointsB);
                    var dirWeightB = DirectionWeight(hairPointsB, edge);
                    // Strands whose mean UV x lies near 0.5 get a weight near 0, which shrinks
                    // their distance so they sort first and merge earliest.
                    dist *= dirWeightA * dirWeightB;
                    _similarities.Add(new Tuple<double, string, string>(dist, hairIdA, hairIdB));
                }
            }

            // Ascending sort puts the lowest weighted distance at index 0, the only entry Merge
            // reads.
            _similarities.Sort((a, b) => a.Item1.CompareTo(b.Item1));
            return _similarities;
        }

        private double DynamicTimeWarping(IReadOnlyList<ControlPoint> hairPointsA, IReadOnlyList<ControlPoint> hairPointsB)
        {
            Array.Clear(_dtwDist, 0, _dtwDist.Length);
            Array.Clear(_dtwCost, 0, _dtwCost.Length);

            const int maxNum = 256;
            // Only the first 256 points of each strand are compared, matching the fixed size of
            // the distance buffer.
            var num = Math.Min(maxNum, hairPointsA.Count);
            var numb = Math.Min(maxNum, hairPointsB.Count);

            for (var i = 0; i < num; i++)
            {
                for (var j = 0; j < numb; j++)
                {
                    _dtwDist[i, j] = (hairPointsA[i].Point - hairPointsB[j].Point).sqrMagnitude;
                    _dtwCost[i, j] = -1;
                }
            }

            // Infinite borders with a zero origin force every warping path to start by pairing the
            // first points of both strands.
            for (var i = 1; i <= num; i++) _dtwCost[i, 0] = double.PositiveInfinity;
            for (var j = 1; j <= numb; j++) _dtwCost[0, j] = double.PositiveInfinity;
            _dtwCost[0, 0] = 0;

            for (var i = 1; i <= num; i++)
            {
                for (var j = 1; j <= numb; j++)
                {
                    var d1 = _dtwCost[i - 1, j - 1];
                    var d2 = _dtwCost[i - 1, j];
                    var d3 = _dtwCost[i, j - 1];
                    _dtwCost[i, j] = _dtwDist[i - 1, j - 1] + Math.Min(Math.Min(d1, d2), d3);
                }
            }

            // Dividing by the combined length keeps long strands from scoring worse just for
            // having more points. For example, with A=[a0] and B=[b0,b1], cost is
            // d(a0,b0)+d(a0,b1), divided by 3.
            return _dtwCost[num, numb] / (num + numb);
        }

        private double DirectionWeight(IReadOnlyCollection<ControlPoint> hairPoints, float edge)
        {
            var x = hairPoints.Sum(hairPoint => Mathf.Abs(hairPoint.Uv.x - 0.5f));
            x /= hairPoints.Count;
            // With edge 0.8 and a mean offset of 0.4: t=0.5, giving 0.25*(3-1)=0.5.
            return SmoothStep(edge, x);
        }

        private float SmoothStep(float edge, float x)
        {
            const float low = 0.0f;
            var high = edge;
            var t = Mathf.Clamp01((x - low) / (high - low));
            return t * t * (3.0f - 2.0f * t);
        }

        private void Merge(IReadOnlyList<Tuple<double, string, string>> similarities)
        {
            var hairIdA = similarities[0].Item2;
            var hairIdB = similarities[0].Item3;
            var hairPointsA = _mergedHairPointsMap[hairIdA];
            var hairPointsB = _mergedHairPointsMap[hairIdB];
            var numA = Math.Min(256, hairPointsA.Count);
            var numB = Math.Min(256, hairPointsB.Count);

            var mergedHairPoints = new List<ControlPoint>();
            // The merged strand keeps A's point count; each A point is averaged with its nearest
            // point among B's first 256.
            foreach (var hairPointA in hairPointsA)
            {
                var tmpIdx = numA;
                var tmpDist = double.PositiveInfinity;

                for (var k = 0; k < numB; k++)
                {
                    var dist = (hairPointA.Point - hairPointsB[k].Point).sqrMagnitude;
                    // Using "not less than" lets an equal distance replace the current choice, so
                    // ties go to the later index in B.
                    if (!(tmpDist < dist))
                    {
                        tmpIdx = k;
                        tmpDist = dist;
                    }
                }

                var hairPointB = hairPointsB[tmpIdx];

                var mergedHairPoint = new ControlPoint();
                mergedHairPoint.Point = (hairPointA.Point + hairPointB.Point) * 0.5f;
                mergedHairPoint.Normal = (hairPointA.Normal + hairPointB.Normal) * 0.5f;
                mergedHairPoint.Uv = (hairPointA.Uv + hairPointB.Uv) * 0.5f;
                mergedHairPoints.Add(mergedHairPoint);
            }

            // The new key joins the two keys, so a group's key grows with each merge and mirrors
            // its membership.
            var newId = hairIdA + hairIdB;
            _mergedHairPointsMap.Add(newId, mergedHairPoints);
            _mergedHairPointsMap.Remove(hairIdA);
            _mergedHairPointsMap.Remove(hairIdB);

            _mergedHairIdsMap[newId] = new List<string>();
            // Members are listed as A's originals followed by B's, and the two old entries are
            // then removed.
            foreach (var id in _mergedHairIdsMap[hairIdA])
            {
                _mergedHairIdsMap[newId].Add(id);
            }
            foreach (var id in _mergedHairIdsMap[hairIdB])
            {
                _mergedHairIdsMap[newId].Add(id);
            }
            _mergedHairIdsMap.Remove(hairIdA);
            _mergedHairIdsMap.Remove(hairIdB);
        }

        private readonly Dictionary<string, List<string>> _mergedHairIdsMap = new Dictionary<string, List<string>>();
        private readonly Dictionary<string, List<ControlPoint>> _mergedHairPointsMap = new Dictionary<string, List<ControlPoint>>();
        private readonly List<Tuple<double, string, string>> _similarities = new List<Tuple<double, string, string>>();
        private readonly double[,] _dtwDist = new double[256, 256];
        /// <summary>
        /// One larger than the distance table, to fit the border row and column of the warping
        /// recurrence.
        /// </summary>
        private readonly double[,] _dtwCost = new double[257, 257];
    }
}
