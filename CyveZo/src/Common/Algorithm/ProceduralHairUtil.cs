/*
 * Builds a ring of procedural hair strands for a hair group over a generalized cylinder.
 * GenerateHairRing gives each strand a noise-based relative thickness and spaces the strand angles
 * across the group's angle width in proportion to those thicknesses. It computes each strand's
 * guide in parallel with CalculateGuide and resamples it to evenly spaced control points. It then
 * either updates the existing strands or rebuilds the children, keeping the identity of strands at
 * the same position. When a rebuild leaves fewer strands, their ids are removed from the given
 * bone groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;

namespace CyveZo.Common.Algorithm
{
    using Unity = UnityEngine;
    internal static class ProceduralHairUtil
    {
        /// <summary>
        /// Guides are resampled to numControlPoints + 1 points, at fractions 0, 1/16 and so on up
        /// to 1.
        /// </summary>
        const int numControlPoints = 16;
        private static readonly Curve2 flowDecayCurve = new Curve2(new[]
        {
            new Vector2(0, 1),
            new Vector2(0.5f, 1),
            new Vector2(1, 1)
        }, 100, 0.01f);

        /// <summary>
        /// With reuseStrands, the current children are kept and must number at least HairCount;
        /// only their control points and width scale are replaced. Otherwise the children are
        /// snapshotted, cleared and rebuilt.
        /// </summary>
        public static void GenerateHairRing(
            ProceduralHairGroup hairGroup,
            GeneralizedCylinder generalizedCylinder,
            bool reuseStrands,
            List<HairBoneGroup> currentHairBoneGroups = null
        )
        {
            IReadOnlyList<ProceduralHair> hairsInGroup = new List<ProceduralHair>();

            if (!reuseStrands)
            {
                hairsInGroup = new List<ProceduralHair>(hairGroup.Children);
                // Clamped only on the rebuild path, so that at least one strand is created.
                if (hairGroup.ParameterSet.ProceduralFormParameterSet.HairCount < 1)
                {
                    hairGroup.ParameterSet.ProceduralFormParameterSet.HairCount = 1;
                }
                hairGroup.ClearChildren();
            }

            var Param = hairGroup.ParameterSet.ProceduralFormParameterSet;
            var hairParam = hairGroup.ParameterSet.HairParameterSet;
            float d = 0;
            List<float> relativeThicknesses = new();
            float railRate = 0;

            for (int i = 0; i < Param.HairCount; i++)
            {
                // Relative thickness around 1, shifted by Perlin noise sampled along the strand
                // index and floored at 0.1; with ThicknessJitterAmplitude 0, every strand gets
                // exactly 1.
                float t = Mathf.Max(0.1f, 1 + 5 * Param.ThicknessJitterAmplitude * (0.5f - Mathf.PerlinNoise(Param.ThicknessJitterFrequency * (i + 1f) / (float)Param.HairCount + Param.ThicknessJitterShift, 0f)));
                relativeThicknesses.Add(t);
                // End strands count half, so railRate is the distance between the first and last
                // strand centres, measured in thickness units.
                if (i == 0 || i == Param.HairCount - 1)
                {
                    railRate += t / 2;
                }
                else
                {
                    railRate += t;
                }
            }

            var angles = new List<float>();
            angles.Add(0f);

            float partialsum = relativeThicknesses.Count > 0 ? relativeThicknesses[0] / 2 : 0;
            for (int id = 1; id < Param.HairCount; id++)
            {
                // Each strand's angle is its centre's share of railRate; three strands of
                // thickness 1 give railRate 2 and angles 0, AngleWidth/2 and AngleWidth. A single
                // strand stays at angle 0.
                angles.Add(Param.AngleWidth * (partialsum + relativeThicknesses[id] / 2) / railRate);
                partialsum += relativeThicknesses[id];
            }
            var guides = new Vector3[Param.HairCount, numControlPoints + 1];
            // Each iteration writes only row i of guides, so the iterations don't write to shared
            // state.
            Parallel.For(0, Param.HairCount, i =>
            {
                var length = Param.Length;
                // Needs two or more strands because both formulas divide by HairCount - 1.
                if (Param.HairCount > 1)
                {
                    // Positive TipsCurliness shortens the outer strands by up to that amount and
                    // leaves the middle at full length; a negative value shortens the middle
                    // instead. With three strands and 0.2, i=0 and i=2 lose 0.2 and i=1 loses 0,
                    // since 1 + sin(1.5π) = 0.
                    if (Param.TipsCurliness > 0)
                    {
                        length -= Param.TipsCurliness * (1 + Mathf.Sin(Mathf.PI + Mathf.PI * i / (Param.HairCount - 1)));
                    }
                    else
                    {
                        length -= (-Param.TipsCurliness) * Mathf.Sin(Mathf.PI * i / (Param.HairCount - 1));
                    }
                }

                var guide = CalculateGuide(Param, generalizedCylinder, Param.AngleFrom + angles[i], length);
                // The 100-point guide is refit as a Curve3 and sampled at evenly spaced fractions
                // into row i.
                var curve = new Curve3(guide, 100, 0.02f);

                for (int j = 0; j <= numControlPoints; j++)
                {
                    guides[i, j] = curve.Interpolate(j / (float)numControlPoints);
                }
            });

            var radius = GeneralizedCylinderUtil.GetRadius(hairGroup.Guide.RawCylinderPoints);
            var toLocalPartPosition = hairGroup.GuideLocalToPartOrigin;
            var toGlobalMeshBonePosition = hairGroup.GuideLocalToPartOrigin;

            for (int i = 0; i < Param.HairCount; i++)
            {
                var controlPoints = new List<ControlPoint>();
                for (int j = 0; j <= numControlPoints; j++)
                {
                    var cp = guides[i, j];
                    generalizedCylinder.CalculateNormalAndUvAt(cp, out var normal, out var uv);
                    controlPoints.Add(new ControlPoint
                    {
                        Point = cp,
                        Normal = generalizedCylinder.CalculateNormalAt(cp),
                        Uv = uv
                    });
                }

                // Width scale follows the relative thickness, so thickness 1 gives 0.06.
                var widthScale = (0.06f * relativeThicknesses[i]);
                if (reuseStrands)
                {
                    var hair = hairGroup.Children[i];
                    hair.ControlPoints = controlPoints;
                    hair.ParameterSet.HairParameterSet.WidthScale = widthScale;
                }
                else
                {
                    // Positions past the snapshot get a new hyphen-free id, a 1-based indexed
                    // name, visibility and parameters from HairDefaultUtil. Earlier positions keep
                    // the old strand's id, name, visibility, transfer info and parameter set.
                    bool newItem = hairsInGroup.Count - 1 < i;
                    var hair = new ProceduralHair
                    {
                        Id = newItem ? Guid.NewGuid().ToString("N") : (hairsInGroup[i].Id),
                        Name = newItem ? HairLocalizationKeyUtil.CreateProceduralHairStrandIndexed(i + 1) : hairsInGroup[i].Name,
                        IsVisible = newItem || hairsInGroup[i].IsVisible,
                        TransferElementInfo = newItem ? null : hairsInGroup[i].TransferElementInfo,
                        ParameterSet = newItem ? HairDefaultUtil.ProceduralHairParameterSet() : hairsInGroup[i].ParameterSet,
                        ControlPoints = controlPoints
                    };
                    hair.ParameterSet.HairParameterSet.WidthScale = widthScale;
                    hairGroup.Add(hair);
                }
                d += widthScale / (radius * 2 * Mathf.PI) * 360;
            }

            // Only the rebuild path can leave a non-empty snapshot, so ids are pruned only when a
            // rebuild produced fewer strands.
            if (Param.HairCount < hairsInGroup.Count)
            {
                CheckAndRemoveHairIdFromBoneGroup(currentHairBoneGroups, hairsInGroup, hairGroup);
            }
        }

        static void CheckAndRemoveHairIdFromBoneGroup(List<HairBoneGroup> currentHairBoneGroups, IReadOnlyList<ProceduralHair> tmpHairGroup, ProceduralHairGroup hairGroup)
        {
            if (currentHairBoneGroups != null)
            {
                var processedHairIds = hairGroup.Children.Select(y => y.Id).ToArray();
                // Example: old strands A, B, C rebuilt with HairCount 2 keep A and B, so C is
                // removed from every bone group's HairIds; with null bone groups nothing happens.
                var deletedHairIds = tmpHairGroup.Where(x => !processedHairIds.Contains(x.Id)).Select(x => x.Id).ToArray();

                foreach (var hairBoneGroup in currentHairBoneGroups)
                {
                    hairBoneGroup.HairIds.RemoveAll(hairId => deletedHairIds.Contains(hairId));
                }
            }
        }

        /// <summary>
        /// Returns 100 points of one strand's guide. A three-point Curve2 is laid out in a 2D space
        /// whose x is an angle and whose y runs from GrowFrom to length, and each sample is mapped
        /// onto the cylinder.
        /// </summary>
        static Vector3[] CalculateGuide(ProceduralFormParameterSet Param, GeneralizedCylinder generalizedCylinder, float angle, float length)
        {
            var nNumDivTip = 100;
            var TotalWidth = Param.AngleWidth;

            // The centre of the group's angle range, wrapped into 0..360.
            var normalizedPartingAngle = NormalizeAngle(Param.AngleFrom + Param.AngleWidth / 2f, out float offset);

            // Tip angles spread over (1 - FlowConvergence) of the width, so convergence 1 brings
            // every tip to one angle and 0 keeps the root spread.
            var flowConvergenceAngleDiff = (1f - Param.FlowConvergence) * TotalWidth;

            var angle2 = normalizedPartingAngle + Param.FlowDirection;

            // The strand's fraction across the width: 0 at AngleFrom and 1 at AngleFrom +
            // AngleWidth; a near-zero width gives 0.
            var t = Mathf.Clamp01(TotalWidth > 1e-05f ? (angle - Param.AngleFrom) / TotalWidth : 0f);

            // Root angles span the full width around the centre.
            var startAngle = normalizedPartingAngle + (TotalWidth * (t - 0.5f));

            var partingDiff = CalculatePartingDiff(Param, startAngle, out var parting, out var partingAxis);

            // Inside a parting zone with PartingLength above 0, the angle is lerped toward the
            // parting axis by PartingBias; y starts at GrowFrom.
            var start = new Unity.Vector2(parting && Param.PartingLength > 0f ? (startAngle * (1f - Param.PartingBias)) + (partingAxis * Param.PartingBias) : startAngle, Param.GrowFrom);

            var end2 = angle2 + flowConvergenceAngleDiff * (t - 0.5f);
            var end = new Unity.Vector2(parting && Param.PartingLength > 0f ? (end2 * (1f - Param.PartingBias)) + (partingAxis * Param.PartingBias) : end2, length);

            var tangent = start + Param.FlowCurvePointT * (end - start);
            // The middle point sits FlowCurvePointT of the way along and up, and is pushed
            // sideways by FlowCurvePointDiff scaled by flowDecayCurve at t.
            var pivot = new Unity.Vector2(tangent.x + flowDecayCurve.Interpolate(t).y * Param.FlowCurvePointDiff, Param.FlowCurvePointT * length);

            // Guides generation without caching
            var result = new Unity.Vector3[nNumDivTip];

            var bezier = new Curve2(new[] { start, pivot, end }, 100, 0.01f);

            for (int i = 0; i < nNumDivTip; i++)
            {
                // Runs from 0 to 1 inclusive over the 100 samples.
                float a = (float)i / (nNumDivTip - 1);
                // If the middle point lies within 0.01 of either end, a straight line is used
                // instead of the curve.
                Unity.Vector2 cp = (start - pivot).magnitude <= 0.01f || (end - pivot).magnitude <= 0.01f
                    ? start + a * (end - start)
                    : bezier.Interpolate(a);

                // Height and angle are passed in that order, and the UV centre x is shifted by
                // PartingLength times the parting difference.
                result[i] = generalizedCylinder.Interpolate(cp.y, cp.x, out _, Param.UvCenterX + Param.PartingLength * partingDiff, Param.UvCenterY);
            }

            return result;
        }

        /// <summary>
        /// With P = PartingAngle and v1 = (180 - P) / 2, angles in (v1, v1 + P) and (v1 + 180, v1 +
        /// 180 + P) are parting zones with axes 90 and 270. [v1 + P, v1 + 180] returns -1 and all
        /// other angles return 1. With P = 60, 60..120 ramps from 1 to -1, 120..240 gives -1 and
        /// 240..300 ramps from -1 to 1.
        /// </summary>
        private static float CalculatePartingDiff(ProceduralFormParameterSet Param, float angle, out bool parting, out float axis)
        {
            var value = NormalizeAngle(angle, out var offset);
            var value1 = (180f - Param.PartingAngle) / 2f;

            if (value >= (value1 + Param.PartingAngle) && value <= (3f * value1) + Param.PartingAngle)
            {
                parting = false;
                axis = 180f;
                return -1f;
            }
            else if (value > value1 && value < (value1 + Param.PartingAngle))
            {
                parting = true;
                // Subtracting the wrap offset puts the axis back in the caller's unwrapped angle
                // range; -270 wraps to 90 with offset 360, which gives axis -270.
                axis = 90f - offset;
                return (Param.PartingAngle - (value - value1)) / Param.PartingAngle * 2 - 1;
            }
            else if (value > (value1 + 180f) && value < (value1 + 180f + Param.PartingAngle))
            {
                parting = true;
                axis = 270f - offset;
                return -((Param.PartingAngle - (value - value1 - 180f)) / Param.PartingAngle * 2 - 1);
            }

            parting = false;
            axis = 0f;
            return 1f;
        }

        /// <summary>
        /// Adds or subtracts whole turns until t lies in 0..360, with 360 itself kept, and reports
        /// the total added; -30 gives 330 with offset 360, and 725 gives 5 with offset -720.
        /// </summary>
        private static float NormalizeAngle(float t, out float offset)
        {
            float o = 0.0f;
            for (; t < 0.0f; t += 360f)
            {
                o += 360f;
            }
            for (; t > 360f; t -= 360f)
            {
                o -= 360f;
            }
            offset = o;
            return t;
        }
    }
}
