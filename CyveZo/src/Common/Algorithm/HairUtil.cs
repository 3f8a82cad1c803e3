/*
 * Turns one hair strand, given as control points with normals plus per-hair and per-group
 * settings, into a skinned triangle mesh. HairParameterSet resolves each setting by taking the
 * hair's own value when present and the group's value otherwise, and it compares whole sets
 * approximately. ConstructMesh(param) smooths the normals, fits a Curve3, and samples it with
 * Interpolate into positions and twisted frames. The array overload then sweeps a cross-section
 * profile from crossSectionInfos along those samples to emit vertices, UVs, triangles and end
 * caps. CalculateBoneWeight skins each emitted vertex to the segments between joints. Both write
 * into static scratch lists, so their calls must not overlap.
 */
using System.Linq;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using PartOrigin = CyveZo.Common.Types.PartOrigin;
using Curve = CyveZo.Common.Types.Curve;
using System.Collections.Generic;
using UnityEngine;
using Color = UnityEngine.Color;

namespace CyveZo.Common.Algorithm {
    /// <summary>
    /// Every member is static; the class holds the mesh-building entry points and the scratch
    /// buffers they share between calls.
    /// </summary>
    static class HairUtil {
        /// <summary>
        /// Flat snapshot of the settings the mesh builder reads; the CreateWithoutBones factories
        /// fill it and leave Joints, BoneIds and Bindposes null.
        /// </summary>
        internal sealed class HairParameterSet : System.IEquatable<HairParameterSet> {
            /// <summary>
            /// Twist reached at the end of the strand, in full turns; the twist curve ends at (1,
            /// TwistAmplitude), and Interpolate multiplies its output by 360 to get degrees.
            /// </summary>
            public float TwistAmplitude { get; set; }
            /// <summary>
            /// Moves the middle control point of the twist curve built in ConstructMesh.
            /// </summary>
            public float TwistDistortion { get; set; }

            /// <summary>
            /// Samples per 0.2 units of curve length; ConstructMesh divides that base spacing by
            /// this count.
            /// </summary>
            public int DivisionCount { get; set; }

            /// <summary>
            /// Moves the middle control point of the curve that maps position along the strand to
            /// the V texture coordinate.
            /// </summary>
            public float TextureHeightDistortion { get; set; }

            /// <summary>
            /// Width profile along the strand, sampled at positions 0 to 1 and floored at a small
            /// positive scale.
            /// </summary>
            public Curve WidthCurve { get; set; }

            /// <summary>
            /// The hair's own width factor, 1 when the hair has none; the sweep uses its product
            /// with WidthScale.
            /// </summary>
            public float Width { get; set; }

            /// <summary>
            /// The group's width factor, multiplied with Width.
            /// </summary>
            public float WidthScale { get; set; }

            /// <summary>
            /// The hair's own thickness factor, 1 when the hair has none; the sweep uses its
            /// product with ThicknessScale.
            /// </summary>
            public float Thickness { get; set; }
            public float ThicknessScale { get; set; }
            /// <summary>
            /// Selects the profile in crossSectionInfos; a value that has no entry in that
            /// dictionary makes the lookup throw.
            /// </summary>
            public CrossSection CrossSection { get; set; }

            /// <summary>
            /// Added to U after the profile's U has been divided by TextureWidthScale.
            /// </summary>
            public float TextureOffsetX { get; set; }
            public float TextureOffsetY { get; set; }
            /// <summary>
            /// Divisor for the profile's U coordinate; a value of 2 halves the U range.
            /// </summary>
            public float TextureWidthScale { get; set; }

            /// <summary>
            /// Applied to every generated vertex after the profile offset has been added to the
            /// sampled curve point.
            /// </summary>
            public Matrix4x4 GuideLocalToPartOrigin { get; set; }
            
            /// <summary>
            /// Guide positions with normals; ConstructMesh needs at least two of them to produce
            /// any geometry.
            /// </summary>
            public List<ControlPoint> ControlPoints { get; set; }
            /// <summary>
            /// Joint positions for skinning; null or fewer than two binds every vertex wholly to
            /// bone 0.
            /// </summary>
            public List<Vector3> Joints { get; set; }
            /// <summary>
            /// Compared element by element in Equals; the mesh builder does not read it.
            /// </summary>
            public List<UnresolvedBoneId> BoneIds { get; set; }
            public List<Matrix4x4> Bindposes { get; set; }
            
            /// <summary>
            /// Each nullable per-hair value wins over the group value through ??. WidthScale and
            /// ThicknessScale differ: the hair's value becomes Width or Thickness (1 if unset), and
            /// the group's value becomes the separate scale, so the two multiply. ControlPoints is
            /// copied into a new list, so later adds or removes on the hair's list do not change
            /// this set.
            /// </summary>
            public static HairParameterSet CreateWithoutBones(SpecificCollection collection, ProceduralHairGroup proceduralHairGroup, ProceduralHair proceduralHair) {
                var proceduralHairGroupParameterSet = proceduralHairGroup.ParameterSet;
                var proceduralHairParameterSet = proceduralHair.ParameterSet;
                return new HairParameterSet {
                    TwistAmplitude = proceduralHairParameterSet.HairParameterSet.TwistAmplitude ?? proceduralHairGroupParameterSet.HairParameterSet.TwistAmplitude,
                    TwistDistortion = proceduralHairParameterSet.HairParameterSet.TwistDistortion ?? proceduralHairGroupParameterSet.HairParameterSet.TwistDistortion,
                    DivisionCount = proceduralHairParameterSet.HairParameterSet.DivisionCount ?? proceduralHairGroupParameterSet.HairParameterSet.DivisionCount,
                    TextureHeightDistortion = proceduralHairParameterSet.TextureParameterSet.TextureHeightDistortion ?? proceduralHairGroupParameterSet.TextureParameterSet.TextureHeightDistortion,
                    WidthCurve = collection.Common.Curves[proceduralHairParameterSet.HairParameterSet.HairWidthCurveId ?? proceduralHairGroupParameterSet.HairParameterSet.HairWidthCurveId].Value,
                    Width = proceduralHairParameterSet.HairParameterSet.WidthScale ?? 1.0f,
                    WidthScale = proceduralHairGroupParameterSet.HairParameterSet.WidthScale,
                    Thickness = proceduralHairParameterSet.HairParameterSet.ThicknessScale ?? 1.0f,
                    ThicknessScale = proceduralHairGroupParameterSet.HairParameterSet.ThicknessScale,
                    CrossSection = proceduralHairParameterSet.HairParameterSet.CrossSection ?? proceduralHairGroupParameterSet.HairParameterSet.CrossSection,
                    TextureOffsetX = proceduralHairParameterSet.TextureParameterSet.TextureOffsetX ?? proceduralHairGroupParameterSet.TextureParameterSet.TextureOffsetX,
                    TextureWidthScale = proceduralHairParameterSet.TextureParameterSet.TextureWidthScale ?? proceduralHairGroupParameterSet.TextureParameterSet.TextureWidthScale,

                    GuideLocalToPartOrigin = proceduralHairGroup.GuideLocalToPartOrigin,
                    ControlPoints = new List<ControlPoint>(proceduralHair.ControlPoints)
                };
            }
            
            /// <summary>
            /// Same resolution as the procedural overload, reading from a brush hair and its group.
            /// </summary>
            public static HairParameterSet CreateWithoutBones(SpecificCollection collection, BrushHairGroup brushHairGroup, BrushHair brushHair) {
                var brushHairParameterSet = brushHair.ParameterSet;
                var brushHairGroupParameterSet = brushHairGroup.ParameterSet;
                return new HairParameterSet {
                    TwistAmplitude = brushHairParameterSet.HairParameterSet.TwistAmplitude ?? brushHairGroupParameterSet.HairParameterSet.TwistAmplitude,
                    TwistDistortion = brushHairParameterSet.HairParameterSet.TwistDistortion ?? brushHairGroupParameterSet.HairParameterSet.TwistDistortion,
                    DivisionCount = brushHairParameterSet.HairParameterSet.DivisionCount ?? brushHairGroupParameterSet.HairParameterSet.DivisionCount,
                    TextureHeightDistortion = brushHairParameterSet.TextureParameterSet.TextureHeightDistortion ?? brushHairGroupParameterSet.TextureParameterSet.TextureHeightDistortion,
                    WidthCurve = collection.Common.Curves[brushHairParameterSet.HairParameterSet.HairWidthCurveId ?? brushHairGroupParameterSet.HairParameterSet.HairWidthCurveId].Value,
                    Width = brushHairParameterSet.HairParameterSet.WidthScale ?? 1.0f,
                    WidthScale = brushHairGroupParameterSet.HairParameterSet.WidthScale,
                    Thickness = brushHairParameterSet.HairParameterSet.ThicknessScale ?? 1.0f,
                    ThicknessScale = brushHairGroupParameterSet.HairParameterSet.ThicknessScale,
                    CrossSection = brushHairParameterSet.HairParameterSet.CrossSection ?? brushHairGroupParameterSet.HairParameterSet.CrossSection,
                    TextureOffsetX = brushHairParameterSet.TextureParameterSet.TextureOffsetX ?? brushHairGroupParameterSet.TextureParameterSet.TextureOffsetX,
                    TextureWidthScale = brushHairParameterSet.TextureParameterSet.TextureWidthScale ?? brushHairGroupParameterSet.TextureParameterSet.TextureWidthScale,

                    GuideLocalToPartOrigin = brushHairGroup.GuideLocalToPartOrigin,
                    ControlPoints = new List<ControlPoint>(brushHair.ControlPoints)
                };
            }
            
            /// <summary>
            /// A non-HairParameterSet argument becomes null through the as cast, so it compares
            /// unequal.
            /// </summary>
            public override bool Equals(object other) {
                return Equals(other as HairParameterSet);
            }
            /// <summary>
            /// Floats compare with Mathf.Approximately, so sets that differ only by rounding count
            /// as equal. The curve, cross-section, matrix, control points, joints and bone ids must
            /// also match; Bindposes is not compared.
            /// </summary>
            public bool Equals(HairParameterSet other)
            {
                if (ReferenceEquals(other, null)) {
                    return false;
                }
                // The && chain stops at the first field that differs, so the scalar checks run
                // before the list walks.
                return Mathf.Approximately(TwistAmplitude, other.TwistAmplitude) &&
                       Mathf.Approximately(TwistDistortion, other.TwistDistortion) &&
                       DivisionCount == other.DivisionCount &&
                       Mathf.Approximately(TextureHeightDistortion, other.TextureHeightDistortion) &&
                       WidthCurve.Equals(other.WidthCurve) &&
                       Mathf.Approximately(Width, other.Width) &&
                       Mathf.Approximately(WidthScale, other.WidthScale) &&
                       Mathf.Approximately(Thickness, other.Thickness) &&
                       Mathf.Approximately(ThicknessScale, other.ThicknessScale) &&
                       CrossSection == other.CrossSection &&
                       Mathf.Approximately(TextureOffsetX, other.TextureOffsetX) &&
                       Mathf.Approximately(TextureOffsetY, other.TextureOffsetY) &&
                       Mathf.Approximately(TextureWidthScale, other.TextureWidthScale) &&
                       Mathf.Approximately(TwistDistortion, other.TwistDistortion) &&
                       GuideLocalToPartOrigin == other.GuideLocalToPartOrigin &&
                       EqualControlPoints(other) &&
                       EqualJoints(other) &&
                       EqualBoneIds(other);
            }
            
            /// <summary>
            /// Compares the lists in order with each ControlPoint's Equals; both lists must be
            /// non-null.
            /// </summary>
            private bool EqualControlPoints(HairParameterSet other)
            {
                // A length mismatch ends the check before any indexing.
                if (ControlPoints.Count != other.ControlPoints.Count) {
                    return false;
                }
                var count = ControlPoints.Count;
                for (var i = 0; i < count; i++) {
                    if (!ControlPoints[i].Equals(other.ControlPoints[i])) {
                        return false;
                    }
                }
                return true;
            }
            
            /// <summary>
            /// Two null lists count as equal and one null list as unequal. Otherwise positions must
            /// match pair by pair within Mathf.Epsilon on the squared distance.
            /// </summary>
            private bool EqualJoints(HairParameterSet other)
            {
                if (Joints == null && other.Joints == null) {
                    return true;
                }
                if (Joints == null || other.Joints == null) {
                    return false;
                }
                if (Joints.Count != other.Joints.Count) {
                    return false;
                }
                var count = Joints.Count;
                for (var i = 0; i < count; i++) {
                    // Mathf.Epsilon is the smallest positive float, so this is close to an exact
                    // comparison.
                    if ((Joints[i] - other.Joints[i]).sqrMagnitude > Mathf.Epsilon) {
                        return false;
                    }
                }
                return true;
            }
            
            /// <summary>
            /// Same null rules as EqualJoints; elements are compared with != in order.
            /// </summary>
            private bool EqualBoneIds(HairParameterSet other)
            {
                if (BoneIds == null && other.BoneIds == null) {
                    return true;
                }
                if (BoneIds == null || other.BoneIds == null) {
                    return false;
                }
                if (BoneIds.Count != other.BoneIds.Count) {
                    return false;
                }
                var count = BoneIds.Count;
                for (var i = 0; i < count; i++) {
                    if (BoneIds[i] != other.BoneIds[i]) {
                        return false;
                    }
                }
                return true;
            }
            
            /// <summary>
            /// A constant keeps equal sets hashing alike despite the approximate float comparison.
            /// It also puts every instance in one bucket, so hashed lookups call Equals on each
            /// entry.
            /// </summary>
            public override int GetHashCode()
            {
                return 0;
            }
        }
        
        /// <summary>
        /// Profiles sit in a unit frame: x spans -0.5 to 0.5 and is multiplied by the width, and y
        /// is multiplied by the thickness. ConnectedPoints lists corners whose two neighbouring
        /// faces share one ring of vertices; every other corner gets two rings, so the faces on
        /// each side keep separate vertices. IsClosed adds the wrap-around face and the end caps.
        /// UScale and UOffset map a corner's index fraction to U. In Diamond, corners 1 and 3 (top
        /// and bottom) are shared, and the side tips 0 and 2 are split.
        /// </summary>
        static readonly Dictionary<CrossSection, CrossSectionInfo> crossSectionInfos = new Dictionary<CrossSection, CrossSectionInfo>() {
            { CrossSection.Diamond, new CrossSectionInfo() {
                Points = new List<Vector2> {
                    new Vector2(-0.5f, 0.0f),
                    new Vector2(0.0f, -0.25f),
                    new Vector2(0.5f, 0.0f),
                    new Vector2(0.0f, 0.25f)
                    },
                ConnectedPoints = new List<int> { 1, 3 },
                IsClosed = true,
                UScale = 1.0f,
                UOffset = 0.0f
            }},
            { CrossSection.Triangle, new CrossSectionInfo() {
                Points = new List<Vector2> {
                    new Vector2(-0.5f, 0.0f),
                    new Vector2(0.5f, 0.0f),
                    new Vector2(0.0f, 0.25f)
                },
                ConnectedPoints = new List<int> { 2 },
                IsClosed = true,
                UScale = 1.0f,
                UOffset = 0.0f
            }},
            { CrossSection.UnfilledTriangle, new CrossSectionInfo() {
                Points = new List<Vector2> {
                    new Vector2(0.5f, 0.0f),
                    new Vector2(0.0f, 0.25f),
                    new Vector2(-0.5f, 0.0f)
                },
                ConnectedPoints = new List<int> { 1 },
                IsClosed = false,
                UScale = 1.0f,
                UOffset = 0.0f
            }},
            { CrossSection.Flat, new CrossSectionInfo() {
                Points = new List<Vector2> {
                    new Vector2(0.5f, 0.0f),
                    new Vector2(-0.5f, 0.0f)
                },
                ConnectedPoints = new List<int> { },
                IsClosed = false,
                UScale = 1.0f,
                UOffset = 0.0f
            }},
            { CrossSection.Triangle2, new CrossSectionInfo() {
                Points = new List<Vector2> {
                    new Vector2(-0.5f, 0.0f),
                    new Vector2(0.5f, 0.0f),
                    new Vector2(0.0f, 0.25f)
                },
                ConnectedPoints = new List<int> { 2 },
                IsClosed = true,
                UScale = 0.75f,
                UOffset = 0.25f
            }},
            { CrossSection.UnfilledTriangle2, new CrossSectionInfo() {
                Points = new List<Vector2> {
                    new Vector2(0.5f, 0.0f),
                    new Vector2(0.0f, 0.25f),
                    new Vector2(-0.5f, 0.0f)
                },
                ConnectedPoints = new List<int> { 1 },
                IsClosed = false,
                UScale = 0.75f,
                UOffset = 0.5f
            }},
            { CrossSection.UnfilledTriangleCompatibleWithTriangle, new CrossSectionInfo() {
                Points = new List<Vector2> {
                    new Vector2(0.5f, 0.0f),
                    new Vector2(0.0f, 0.25f),
                    new Vector2(-0.5f, 0.0f)
                },
                ConnectedPoints = new List<int> { 1 },
                IsClosed = false,
                UScale = 1.0f,
                UOffset = 1.0f / 3.0f
            }}
        };

        /// <summary>
        /// Returns an empty mesh when there are fewer than two control points or the fitted curve
        /// has fewer than two points. Otherwise it builds the twist, texture-V and width curves,
        /// samples the guide curve, passes everything to the array overload, and then fills in
        /// normals and bounds.
        /// </summary>
        public static UnresolvedMesh ConstructMesh(HairParameterSet param)
        {
            var points = param.ControlPoints;
            // The empty result still carries one identity bind pose and the part-origin bone.
            if (points.Count <= 1) {
                return new UnresolvedMesh {
                    Vertices = new Vector3[] {},
                    BoneWeights = new BoneWeight[] {},
                    BlendShapes = new BlendShape[] {},
                    Submeshes = new Submesh[] {},
                    Bindposes = new [] { Matrix4x4.identity },
                    BoneNames = new [] { PartOrigin.partOriginBoneId }
                };
            }

            // Maps length fraction to turns through (0,0), a middle point and (1, TwistAmplitude).
            // TwistDistortion moves the middle point along (1, -amplitude). Amplitude 2 with
            // distortion 0.1 gives (0.5,1)+(0.1,-0.2) = (0.6,0.8), so less of the twist falls in
            // the first part of the strand.
            var twistCurve = new Curve2(new [] {
                new Vector2(0.0f, 0.0f),
                new Vector2(0.5f, param.TwistAmplitude * 0.5f) + param.TwistDistortion * new Vector2(1, param.TwistAmplitude * -1),
                new Vector2(1.0f, param.TwistAmplitude * 1),
            }, 100, 0.01f);

            // Points from the second control point back past the first.
            var first_dir = (points[0].Point - points[1].Point).normalized;
            var first_dp = Vector3.Dot(first_dir, points[0].Normal);
            // One unit beyond the first point along first_dir, minus first_dir's component along
            // the first normal, then 0.3 further against that normal (for a unit normal). Example:
            // first_dir (0,0,1) and normal (0,1,0) give dp 0, so base0 = p0 + (0,0,1) - (0,0.3,0).
            var base0 = points[0].Point + first_dir - (first_dp + 0.3f) * points[0].Normal;
            // Fitted through the control point positions, their smoothed normals and base0.
            var initialCurve = new Curve3(
                points.Select(arg => arg.Point).ToArray(),
                Smooth(points.Select(arg => arg.Normal).ToArray()),
                base0,
                100, 0.005f);
            // A curve with fewer than two points cannot be swept, so the same empty mesh is
            // returned.
            if (initialCurve.Count < 2) {
                initialCurve = null;
                return new UnresolvedMesh {
                    Vertices = new Vector3[] {},
                    BoneWeights = new BoneWeight[] {},
                    BlendShapes = new BlendShape[] {},
                    Submeshes = new Submesh[] {},
                    Bindposes = new [] { Matrix4x4.identity },
                    BoneNames = new [] { PartOrigin.partOriginBoneId }
                };
            }

            // Base sample spacing. DivisionCount 4 gives 0.05, so a curve of length 1 gets
            // floor(1/0.05)+2 = 22 samples.
            const float divisionLength = 0.2f;

            Vector3[] interpolatePoints;
            Quaternion[] interpolateRotations;
            // With DivisionCount 0 the float division gives infinite spacing, so the length ratio
            // is 0 and Interpolate still produces 3 samples.
            Interpolate(divisionLength / param.DivisionCount, initialCurve, twistCurve, out interpolatePoints, out interpolateRotations);

            // Maps length position to V through (0,0), (0.5,0.5) shifted by (1,-1) times
            // TextureHeightDistortion, and (1,1). A distortion of 0 keeps the three points
            // collinear; a value d moves the middle point to (0.5+d, 0.5-d).
            var vmap = new Curve2(new [] {
                new Vector2(0.0f, 0.0f),
                new Vector2(0.5f, 0.5f) + new Vector2(1, -1) * param.TextureHeightDistortion,
                new Vector2(1.0f, 1.0f),
            }, 100, 0.01f);
            
            // A fresh Curve2 built from the stored curve's raw control points, maximum division
            // and minimum distance.
            var widthCurve = new Curve2(param.WidthCurve.RawControlPoints, param.WidthCurve.MaxDivision, param.WidthCurve.MinDistance);
        
            Vector3[] vs;
            int[] ts;
            Vector2[] us;
            BoneWeight[] ws;
            // Width and thickness reach the sweep as products of the hair factor and the group
            // scale.
            ConstructMesh(
                interpolatePoints, 
                interpolateRotations, 
                widthCurve,
                param.Width * param.WidthScale, param.Thickness * param.ThicknessScale, param.CrossSection, 
                new Vector2(param.TextureOffsetX, param.TextureOffsetY), param.TextureWidthScale, vmap,
                param.Joints,
                param.GuideLocalToPartOrigin,
                out vs, out ts, out us, out ws);

            // Only positions, the first UV set, bone weights and one triangle submesh carry data;
            // the other channels are empty arrays.
            var mesh = new UnresolvedMesh {
                Vertices = vs,
                UV = us,
                UV2 = new Vector2[] {},
                UV3 = new Vector2[] {},
                UV4 = new Vector2[] {},
                UV5 = new Vector2[] {},
                UV6 = new Vector2[] {},
                UV7 = new Vector2[] {},
                UV8 = new Vector2[] {},
                Normals = new Vector3[] {},
                Tangents = new Vector4[] {},
                Colors = new Color[] {},
                Bounds = new Bounds(),
                BoneWeights = ws,
                Submeshes = new Submesh[] { 
                    new Submesh {
                        Indices = ts,
                        MeshTopology = MeshTopology.Triangles
                    }
                },
                BlendShapes = new BlendShape[] {},
            };
            // Called once the vertex and index data are in place.
            mesh.RecalculateNormals();
            mesh.RecalculateBounds();
            return mesh;
        }

        /// <summary>
        /// Scratch buffers reused by every call to the array ConstructMesh. Each is cleared before
        /// use, and its contents are copied out with ToArray, so callers never hold these lists.
        /// Because they are shared, calls must not run concurrently.
        /// </summary>
        static List<int> triangles = new List<int>();
        /// <summary>
        /// Ring numbers (corner index times 2, plus 0 or 1) that are left out of the output.
        /// </summary>
        static HashSet<int> removed = new HashSet<int>();
        /// <summary>
        /// Cap outlines: the first ring of each corner at the first sample (top) and at the last
        /// sample (bottom).
        /// </summary>
        static List<Vector3> topvs = new List<Vector3>();
        static List<Vector2> topus = new List<Vector2>();
        static List<Vector3> bottomvs = new List<Vector3>();
        static List<Vector2> bottomus = new List<Vector2>();
        static List<Vector3> vertices = new List<Vector3>();
        static List<Vector2> uvs = new List<Vector2>();
        static List<BoneWeight> weights = new List<BoneWeight>();

        /// <summary>
        /// Sweeps the profile along the samples. Corner k gets rings 2k and 2k+1, and each ring
        /// holds one vertex per sample at index ring*pointCount+j. Side strips join ring 2k+1 of
        /// one corner to ring 2k of the next. Unused rings are then dropped and the indices
        /// compacted, and closed profiles with more than two corners get fan caps at both ends.
        /// points and rotations must have the same length.
        /// </summary>
        public static void ConstructMesh(
            Vector3[] points,
            Quaternion[] rotations,
            Curve2 scaleCurve,
            float width,
            float thickness,
            CrossSection crossSection,
            Vector2 uvOffset,
            float uscale,
            Curve2 vmap,
            List<Vector3> joints,
            Matrix4x4 guideLocalToPartOrigin,
            out Vector3[] vertices_,
            out int[] triangles_,
            out Vector2[] uvs_,
            out BoneWeight[] weights_)
        {
            var crossSectionInfo = crossSectionInfos[crossSection];
            
            var pointCount = points.Length;
            var crossSectionSize = crossSectionInfo.Points.Count;

            // Fewer than two samples or two profile corners gives no geometry; the static buffers
            // are left untouched.
            if (pointCount < 2 || crossSectionSize < 2) {
                vertices_ = new Vector3[] {};
                triangles_ = new int[] {};
                uvs_ = new Vector2[] {};
                weights_ = new BoneWeight[] {};
                return;
            }

            // Two rings per corner times one vertex per sample.
            var vs = new Vector3[pointCount * crossSectionSize * 2];
            var us = new Vector2[pointCount * crossSectionSize * 2];
            for (var i = 0; i < crossSectionSize * 2; i++) {
                var crossSectionIndex = i / 2;
                for (var j = 0; j < pointCount; j++) {
                    // 0 at the first sample and 1 at the last; pointCount is at least 2 here, so
                    // the division is never by zero.
                    var p = (float)j / (pointCount - 1);
                    var v = crossSectionInfo.Points[crossSectionIndex];
                    // Width-curve value at p, floored at a small positive value so the profile
                    // never collapses to a point or flips.
                    var scale = Mathf.Max(scaleCurve.InterpolateX(p).y, 0.0002441406f);
                    var scaledV = new Vector2(v.x * width * scale, v.y * thickness * scale);
                    // The 2D offset becomes (x, y, 0) and is rotated by the sample's frame, whose
                    // Z axis is the tangent, so it lies across the strand. The result is then
                    // moved into part-origin space.
                    vs[i * pointCount + j] = guideLocalToPartOrigin.MultiplyPoint(points[j] + rotations[j] * scaledV);

                    // Ring 0 takes its U from fraction 1 instead of 0. It is used only as the far
                    // side of the wrap-around strip on closed profiles, so the texture runs to the
                    // end of its range there. For Diamond with uscale 1 and no offset: ring 0 gets
                    // U 1, ring 1 gets 0, rings 2-3 get 0.25, rings 4-5 get 0.5, and rings 6-7 get
                    // 0.75.
                    if (i == 0) {
                        // V reads vmap at 1-p, so the first sample takes the curve's value at 1
                        // and the last sample its value at 0.
                        us[i * pointCount + j] = new Vector2((1.0f * crossSectionInfo.UScale + crossSectionInfo.UOffset) / uscale + uvOffset.x, vmap.InterpolateX(1.0f - p).y);
                    } else {
                        us[i * pointCount + j] = new Vector2(((float)crossSectionIndex / crossSectionSize * crossSectionInfo.UScale + crossSectionInfo.UOffset) / uscale + uvOffset.x, vmap.InterpolateX(1.0f - p).y);
                    }
                }
            }

            // Each corner k makes one strip to the next corner. The exception is the last corner
            // of an open profile, which instead marks ring 0 and the final ring as unused, since
            // no strip touches them.
            triangles.Clear();
            removed.Clear();
            for (var crossSectionIndex = 0; crossSectionIndex < crossSectionSize; crossSectionIndex++) {
                if (crossSectionIndex == crossSectionSize - 1 && !crossSectionInfo.IsClosed) {
                    removed.Add(0);
                    removed.Add(crossSectionSize * 2 - 1);
                } else {
                    var i = 2 * crossSectionIndex + 1;
                    // The modulo wraps the last corner's strip on a closed profile onto ring 0.
                    var ni = (2 * crossSectionIndex + 2) % (2 * crossSectionSize);

                    // At a shared corner the incoming strip ends on ring 2k, and the outgoing
                    // strip also starts there, so ring 2k+1 is dropped.
                    if (crossSectionInfo.ConnectedPoints.Contains(crossSectionIndex)) {
                        i = 2 * crossSectionIndex;
                        removed.Add(2 * crossSectionIndex + 1);
                    }

                    // Two triangles per pair of consecutive samples: (i,j-1),(ni,j-1),(i,j) and
                    // (ni,j-1),(ni,j),(i,j).
                    for (var j = 1; j < pointCount; j++) {
                        triangles.Add(i * pointCount + j - 1);
                        triangles.Add(ni * pointCount + j - 1);
                        triangles.Add(i * pointCount + j);
                        
                        triangles.Add(ni * pointCount + j - 1);
                        triangles.Add(ni * pointCount + j);
                        triangles.Add(i * pointCount + j);
                    }
                }
            }

            // Cap vertices are copies taken from ring 2k, so the caps get their own vertices,
            // separate from the side strips.
            topvs.Clear();
            topus.Clear();
            for (var crossSectionIndex = 0; crossSectionIndex < crossSectionSize; crossSectionIndex++) {
                topvs.Add(vs[crossSectionIndex * pointCount * 2]);
                topus.Add(us[crossSectionIndex * pointCount * 2]);
            }

            bottomvs.Clear();
            bottomus.Clear();
            for (var crossSectionIndex = 0; crossSectionIndex < crossSectionSize; crossSectionIndex++) {
                // Last sample of ring 2k.
                bottomvs.Add(vs[crossSectionIndex * pointCount * 2 + pointCount - 1]);
                bottomus.Add(us[crossSectionIndex * pointCount * 2 + pointCount - 1]);
            }

            vertices.Clear();
            uvs.Clear();
            weights.Clear();
            // Surviving rings are appended in order, so each one moves down by pointCount for
            // every removed ring before it.
            for (var i = 0; i < crossSectionSize * 2; i++) {
                if (removed.Contains(i)) {
                    continue;
                }
                for (var j = 0; j < pointCount; j++) {
                    vertices.Add(vs[i * pointCount + j]);
                    // Weights are computed from the position already moved into part-origin space.
                    weights.Add(CalculateBoneWeight(vs[i * pointCount + j], joints));
                    uvs.Add(us[i * pointCount + j]);
                }
            }

            // Shifts each index down by pointCount for every removed ring with a lower number.
            // Diamond removes rings 3 and 7, so index 5*pointCount+j becomes 4*pointCount+j, which
            // is ring 5's place after rings 0, 1, 2 and 4.
            for (var i = 0; i < triangles.Count; i++) {
                var offset = 0;
                foreach (var index in removed) {
                    if (index < triangles[i] / pointCount) {
                        offset += pointCount;
                    }
                }
                triangles[i] -= offset;
            }

            // Caps need at least three corners and a closed outline, so Flat and the open triangle
            // profiles get none.
            if (crossSectionSize > 2 && crossSectionInfo.IsClosed) {
                var topverticesOffset = vertices.Count;
                for (var i = 0; i < crossSectionSize; i++) {
                    vertices.Add(topvs[i]);
                    uvs.Add(topus[i]);
                    weights.Add(CalculateBoneWeight(topvs[i], joints));

                    // Fan from the first cap vertex; a four-corner profile gives (0,2,1) and
                    // (0,3,2), relative to the offset.
                    if (i >= 1 && i <= crossSectionSize - 2) {
                        triangles.Add(topverticesOffset);
                        triangles.Add(topverticesOffset + i + 1);
                        triangles.Add(topverticesOffset + i);
                    }
                }

                var bottomverticesOffset = vertices.Count;
                for (var i = 0; i < crossSectionSize; i++) {
                    vertices.Add(bottomvs[i]);
                    uvs.Add(bottomus[i]);
                    weights.Add(CalculateBoneWeight(bottomvs[i], joints));
                    
                    if (i >= 1 && i <= crossSectionSize - 2) {
                        // Same fan with the opposite winding, so the two caps face opposite ways.
                        triangles.Add(bottomverticesOffset);
                        triangles.Add(bottomverticesOffset + i);
                        triangles.Add(bottomverticesOffset + i + 1);
                    }
                }
            }

            // Copies the results out of the static buffers.
            vertices_ = vertices.ToArray();
            triangles_ = triangles.ToArray();
            uvs_ = uvs.ToArray();
            weights_ = weights.ToArray();
        }

        /// <summary>
        /// Places count samples at even steps of the curve parameter p from 0 to 1. count is max(1,
        /// floor(length / spacing)) + 2, so there are always at least 3. Each sample gets the curve
        /// point and a frame from GetBasis, turned about the tangent by the twist curve's value at
        /// p times 360 degrees.
        /// </summary>
        public static void Interpolate(
            float divisionLength,
            Curve3 curve,
            Curve2 rotationOffset,
            out Vector3[] interpolatePoints,
            out Quaternion[] interpolateRotations)
        {
            var count = (int)Mathf.Max(1, Mathf.Floor(curve.Length / divisionLength)) + 2;
            count = Mathf.Max(count, 0);
            interpolatePoints = new Vector3[count];
            interpolateRotations = new Quaternion[count];
            for (var i = 0; i < count; i++) {
                var p = (float)i / (count - 1);
                Vector3 newNormal;
                var point = curve.InterpolateWithMeta(p, out newNormal);
                interpolatePoints[i] = point;
                // The twist is multiplied on the left, so it spins the finished basis about the
                // tangent; a twist of 0.25 at p turns the frame 90 degrees.
                interpolateRotations[i] = Quaternion.AngleAxis(rotationOffset.InterpolateX(p).y * 360.0f, curve.Tangent(p)) * GetBasis(curve.Tangent(p), newNormal);
            }
        }

        /// <summary>
        /// Builds a frame whose forward axis is the tangent and whose up axis is the part of
        /// baseNormal perpendicular to it. (t×n)×t equals n(t·t) - t(t·n), which removes n's
        /// component along t.
        /// </summary>
        static Quaternion GetBasis(Vector3 tangent, Vector3 baseNormal)
        {
            var binormal = Vector3.Cross(Vector3.Cross(tangent, baseNormal), tangent);
            return Quaternion.LookRotation(tangent, binormal);
        }

        /// <summary>
        /// Distance from p to the segment from the origin to ldir; p must already be relative to
        /// the segment start. Within the segment's span it uses the perpendicular distance, and
        /// outside it uses the nearer endpoint. With ldir (2,0,0), p (1,1,0) projects to 1 and
        /// gives 1, while p (3,1,0) projects past the end and gives |(1,1,0)| ≈ 1.41.
        /// </summary>
        static float PointSegmentDistance(Vector3 p, Vector3 ldir)
        {
            var a = Vector3.Dot(p, ldir.normalized);
            if (a >= 0.0f && a <= ldir.magnitude) {
                return Mathf.Sqrt(p.sqrMagnitude - Mathf.Pow(a, 2.0f));
            }
            return Mathf.Min(p.magnitude, (p - ldir).magnitude);
        }

        /// <summary>
        /// Plane normals, one per joint, rebuilt on each CalculateBoneWeight call; this is shared
        /// static state like the mesh buffers.
        /// </summary>
        static List<Vector3> separationPlaneDirs = new List<Vector3>();

        /// <summary>
        /// Bone i spans joints i to i+1, so n joints give bones 0 to n-2. A point between the
        /// planes of joints i and i+1 belongs to bone i, and near either plane it blends with the
        /// neighbouring bone, so weights change continuously across joints. When several slabs
        /// contain the point, the nearest segment wins; a point in no slab keeps the fallback from
        /// the end checks.
        /// </summary>
        static BoneWeight CalculateBoneWeight(Vector3 p, List<Vector3> joints)
        {
            // Without two joints there is no bone to choose, so everything goes to bone 0.
            if (joints == null || joints.Count < 2) {
                return new BoneWeight {
                    boneIndex0 = 0,
                    weight0 = 1.0f,
                };
            }
               
            separationPlaneDirs.Clear();
            for (var i = 0; i < joints.Count; i++) {
                // End planes are perpendicular to their single bone. An inner plane uses the
                // average of the incoming and outgoing unit directions, which tilts it halfway
                // between the two bones.
                if (i == 0) {
                    separationPlaneDirs.Add((joints[i + 1] - joints[i]).normalized);
                } else if (i == joints.Count - 1) {
                    separationPlaneDirs.Add((joints[i] - joints[i - 1]).normalized);
                } else {
                    separationPlaneDirs.Add((((joints[i + 1] - joints[i]).normalized + (joints[i] - joints[i - 1]).normalized) / 2.0f));
                }
            }

            var boneWeight = new BoneWeight {
                boneIndex0 = 0,
                weight0 = 1.0f,
            };
            var minDistance = float.PositiveInfinity;

            // Behind the first joint, the distance to bone 0 becomes the baseline, and the bone-0
            // default stays.
            if (Vector3.Dot((p - joints[0]).normalized, (joints[1] - joints[0]).normalized) < 0.0f) {
                minDistance = PointSegmentDistance(p - joints[0], (joints[1] - joints[0]));
            }

            // In front of the second-to-last joint along the last bone, the point goes wholly to
            // the last bone if that bone is nearer than the baseline.
            if (Vector3.Dot((p - joints[joints.Count - 2]).normalized, joints[joints.Count - 1] - joints[joints.Count - 2]) > 0.0f) {
                var newDistance = PointSegmentDistance(p - joints[joints.Count - 2], (joints[joints.Count - 1] - joints[joints.Count - 2]));
                if (newDistance < minDistance) {
                    minDistance = newDistance;
                    boneWeight = new BoneWeight {
                        boneIndex0 = joints.Count - 2,
                        weight0 = 1.0f
                    };
                }
            }
            
            // Tests every bone slab: p must be on or past plane i and before plane i+1.
            for (var i = 0; i < joints.Count - 1; i++) {
                var s1 = Vector3.Dot(separationPlaneDirs[i], p - joints[i]);
                var s2 = Vector3.Dot(separationPlaneDirs[i + 1], p - joints[i + 1]);
                if (s1 >= 0.0f && s2 < 0.0f) {
                    var normalDir = (joints[i + 1] - joints[i]).normalized;

                    // Distances along the bone direction from p back to plane i and forward to
                    // plane i+1, found as the ray parameter t at which p ∓ t·dir meets each plane.
                    // Negative results are clamped to 0 with a warning.
                    var distance = Vector3.Dot(p - joints[i], separationPlaneDirs[i]) / Vector3.Dot(normalDir, separationPlaneDirs[i]);
                    var distance2 = -Vector3.Dot(p - joints[i + 1], separationPlaneDirs[i + 1]) / Vector3.Dot(normalDir, separationPlaneDirs[i + 1]);
                    if (distance < 0.0f) {
                        Debug.LogWarning("Negative distance found. Clamped to 0.");
                        distance = 0.0f;
                    }
                    if (distance2 < 0.0f) {
                        Debug.LogWarning("Negative distance found. Clamped to 0.");
                        distance2 = 0.0f;
                    }
                    
                    var newDistance = PointSegmentDistance(p - joints[i], joints[i + 1] - joints[i]);
                    // Using <= lets a later bone win a tie with an earlier one.
                    if (newDistance <= minDistance)
                    {
                        minDistance = newDistance;
                        // Fraction of the way from plane i to plane i+1; a zero sum gives 0 and a
                        // warning.
                        var r = distance + distance2 == 0.0f ? 0.0f : distance / (distance + distance2);

                        if (Mathf.Approximately(distance + distance2, 0.0f)) {
                            Debug.LogWarning("Degenerated separation plane found.");
                        }
                        // Below 0.475 the point blends toward the previous bone, above 0.525
                        // toward the next bone, and in between it sits wholly on bone i. The first
                        // and last bones have no neighbour on their outer side and keep full
                        // weight there.
                        if  (r < 0.475f) {
                            if (i > 0) {
                                var interp = r / 0.475f;
                                // Sine ramp: at r 0 both weights are 0.5, and at 0.475 bone i has
                                // 1. For r 0.2375, interp is 0.5 and the weights are about 0.15
                                // and 0.85. w1 + w2 is always 1, so the division leaves them
                                // unchanged.
                                var w1 = Mathf.Clamp01(0.5f - Mathf.Sin(interp * Mathf.PI / 2.0f) / 2.0f);
                                var w2 = Mathf.Clamp01(0.5f + Mathf.Sin(interp * Mathf.PI / 2.0f) / 2.0f);
                                boneWeight = new BoneWeight {
                                    boneIndex0 = i - 1, 
                                    boneIndex1 = i,
                                    weight0 = w1 / (w1 + w2), 
                                    weight1 = w2 / (w1 + w2)
                                };
                            } else {
                                boneWeight = new BoneWeight {
                                    boneIndex0 = i,
                                    weight0 = 1.0f
                                };
                            }
                        } else if (r > 0.525f) {
                            if (i < joints.Count - 2) {
                                // Mirrored cosine ramp: at 0.525 bone i has 1, and at r 1 bones i
                                // and i+1 have 0.5 each, matching the next slab's weights at its r
                                // of 0.
                                var interp = (r - 0.5f - 0.025f) / 0.475f;
                                var w1 = Mathf.Clamp01(0.5f + Mathf.Cos(interp * Mathf.PI / 2.0f) / 2.0f);
                                var w2 = Mathf.Clamp01(0.5f - Mathf.Cos(interp * Mathf.PI / 2.0f) / 2.0f);
                                boneWeight = new BoneWeight {
                                    boneIndex0 = i, 
                                    boneIndex1 = i + 1,
                                    weight0 = w1 / (w1 + w2), 
                                    weight1 = w2 / (w1 + w2)
                                };
                            } else {
                                boneWeight = new BoneWeight {
                                    boneIndex0 = i,
                                    weight0 = 1.0f
                                };
                            }
                        } else {
                            boneWeight = new BoneWeight {
                                boneIndex0 = i,
                                weight0 = 1.0f
                            };
                        }
                    }
                }
            }

            return boneWeight;
        }

        /// <summary>
        /// Replaces each element that has three neighbours on each side with the average of those
        /// seven values. The first and last three are copied unchanged, and arrays shorter than 7
        /// come back as plain copies. For 10 items, items 3 to 6 are averaged and items 0-2 and 7-9
        /// are copied.
        /// </summary>
        static Vector3[] Smooth(Vector3[] vs) {
            var convolutionSize = 7;
            var newVs = new Vector3[vs.Length];
            for (var i = 0; i < convolutionSize / 2 && i < vs.Length; i++) {
                newVs[i] = vs[i];
            }
            for (var i = Mathf.Max(vs.Length - convolutionSize / 2, 0); i < vs.Length; i++) {
                newVs[i] = vs[i];
            }
            for (var i = convolutionSize / 2; i < vs.Length - convolutionSize / 2; i++) {
                for (var j = 0; j < convolutionSize; j++) {
                    // newVs[i] starts as the zero vector from array creation, so it sums exactly
                    // the seven inputs.
                    newVs[i] += vs[i + j - convolutionSize / 2];
                }
                newVs[i] /= convolutionSize;
            }
            return newVs;
        }
    }

    
}
