/*
 * Builds a chain of hair bones for a hair bone group from one or more guide strands.
 * GenerateJointsAutomatically reduces the strands to one curve in CalculateWeightAnchorPoints,
 * either by taking a single strand's curve or by fitting a three-point curve through points
 * sampled from all strands. In Auto mode, CalculateHairParameter then raycasts that curve against
 * a head collider. It either sets the group's bone count, spring root rate and stiffness, or
 * rejects the hair. The curve is cut into anchor points, CalculateJointPoints gives each anchor an
 * oriented joint, and ConvertJointsToBone links them into a parent-child chain with local
 * transforms; a rejected hair gets a chain of identity dummy bones instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using UnityEngine;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using Transform = CyveZo.Common.Types.Transform;

namespace CyveZo.Common.Algorithm
{
    public static class HairBoneGenerationUtil
    {
        private const int RayCastTargetLayer = 4;
        /// <summary>
        /// Fraction of the curve length treated as the unmoving root of tail hair; springing starts
        /// at this rate.
        /// </summary>
        private const float TailHairRootRate = 0.1f;
        /// <summary>
        /// Hair that leaves the collider before this fraction of its length uses the exit point as
        /// its spring root.
        /// </summary>
        private const float LongHairRootRateThreshold = 0.9f;
        /// <summary>
        /// Root rate for hair whose tip sways but that has no floating segment.
        /// </summary>
        private const float SpikyHairRootRate = 0.8f;
        /// <summary>
        /// Bone count is (int)(log10(tail length × 30) × 4), so a 0.3 tail gives log10(9) × 4 ≈
        /// 3.8, which truncates to 3.
        /// </summary>
        private const float BoneCountWeight1 = 30;
        private const float BoneCountWeight2 = 4;
        /// <summary>
        /// Stiffness is (1 − min(tail length, 1)) × this weight, so tails of length 1 or more get
        /// 0.
        /// </summary>
        private const float StiffnessWight = 0.5f;

        /// <summary>
        /// A segment counts as floating when its unit direction has a dot product above this with
        /// FloatingDir, which points down and toward +Z at 45 degrees.
        /// </summary>
        private const float FloatingDirSimilalityThreshold = 0.85f;
        private static readonly Vector3 FloatingDir = new Vector3(0f, -1f, 1f).normalized;

        /// <summary>
        /// The tip minus the root must exceed both of these, on Y and on Z, for the twin-tail back
        /// hair test.
        /// </summary>
        private const float TwinTailBackHairThresholdY = 0.01f;
        private const float TwinTailBackHairThresholdZ = 0.01f;

        /// <summary>
        /// Inherit keeps the group's current AutoGrouping flag. Auto sets it true and also
        /// recomputes the bone parameters. Manual sets it false.
        /// </summary>
        public enum HairBoneGenerateMode
        {
            Inherit,
            Auto,
            Manual
        }

        /// <summary>
        /// Pose of one joint in curve space plus its bone name, before conversion to a local-space
        /// bone.
        /// </summary>
        private struct JointStore
        {
            public Vector3 Position;
            public Quaternion Rotation;
            public string Name;
        }

        /// <summary>
        /// A guide strand paired with the group whose GuideLocalToPartOrigin turns it into a curve.
        /// </summary>
        public readonly struct AxisHintHair
        {
            public readonly IHairGroup hairGroup;
            public readonly IHair hairStrand;

            public AxisHintHair(IHairGroup hairGroup, IHair hairStrand)
            {
                this.hairGroup = hairGroup;
                this.hairStrand = hairStrand;
            }
        }

        /// <summary>
        /// Only the translations of head and faceTop are read; collider is the raycast target.
        /// </summary>
        public sealed class ParameterGenerationInfo
        {
            public readonly Matrix4x4 head;
            public readonly Matrix4x4 faceTop;
            public readonly ICollider collider;

            public ParameterGenerationInfo(Matrix4x4 head, Matrix4x4 faceTop, ICollider collider)
            {
                this.head = head;
                this.faceTop = faceTop;
                this.collider = collider;
            }
        }

        public static bool GenerateJointsAutomatically(HairBoneGroup hairBoneGroup,
            UnresolvedBoneId parentBoneName,
            HairBoneGenerateMode groupingMode,
            IEnumerable<AxisHintHair> axisHintHairs,
            string key,
            ParameterGenerationInfo parameterGenerationInfo,
            out UnresolvedSkeleton skeleton)
        {
            // Auto and Manual set the flag and then jump into the shared Inherit path, so only
            // Inherit leaves the group's flag as it was.
            switch (groupingMode)
            {
                case HairBoneGenerateMode.Auto:
                    hairBoneGroup.AutoGrouping = true;
                    goto case HairBoneGenerateMode.Inherit;
                case HairBoneGenerateMode.Manual:
                    hairBoneGroup.AutoGrouping = false;
                    goto case HairBoneGenerateMode.Inherit;
                case HairBoneGenerateMode.Inherit:
                    // Materialized once because the hints are counted and indexed several times
                    // afterwards.
                    var omittedAxisHint = axisHintHairs.ToList();
                    
                    hairBoneGroup.WeightAnchorPoints = CalculateWeightAnchorPoints(hairBoneGroup, groupingMode, omittedAxisHint, parameterGenerationInfo);
                    // Null means no curve could be built or CalculateHairParameter rejected the
                    // hair. The group still gets an empty anchor list and a placeholder chain, so
                    // the caller always receives a skeleton alongside the false result.
                    if (hairBoneGroup.WeightAnchorPoints == null)
                    {
                        hairBoneGroup.WeightAnchorPoints = new List<Vector3>();
                        skeleton = new UnresolvedSkeleton()
                        {
                            ParentBoneName = parentBoneName,
                            RootBone = CreateDummyBones(key, 0, hairBoneGroup.BoneCount)
                        };
                        return false;
                    }
                    
                    // The anchor list holds BoneCount + 2 points, and the joints use every anchor
                    // except the first.
                    var joints = CalculateJointPoints(key, hairBoneGroup.BoneCount, hairBoneGroup.WeightAnchorPoints);
                    skeleton = new UnresolvedSkeleton()
                    {
                        ParentBoneName = parentBoneName,
                        RootBone = ConvertJointsToBone(joints)
                    };
                    return true;
                default:
                    throw new InvalidEnumArgumentException(nameof(groupingMode), (int)groupingMode, typeof(HairBoneGenerateMode));
            }
        }

        private static UnresolvedBone CreateDummyBones(string key, int index, int count)
        {
            // Count 0 yields a single bone with a warning. Otherwise the method recurses while
            // index < count, so index 0 with count 2 nests three bones named HairJoint-key-1 to
            // -3, the same names a real chain of two bones gets.
            if (count == 0)
            {
                Debug.LogWarning("BoneCount == 0, fallback to single bone");
                return new()
                {
                    Id = new UnresolvedBoneId($"HairJoint-{key}-{index + 1}").MakeAdditional(),
                    Transform = new Transform(Vector3.zero, Quaternion.identity, Vector3.one),
                    Children = new Dictionary<UnresolvedBoneId, UnresolvedBone>()
                };
            }

            var children = new Dictionary<UnresolvedBoneId, UnresolvedBone>();
            if (index < count)
            {
                var nextBone = CreateDummyBones(key, index + 1, count);
                children.Add(nextBone.Id, nextBone);
            }

            return new()
            {
                Id = new UnresolvedBoneId($"HairJoint-{key}-{index + 1}").MakeAdditional(),
                Transform = new Transform(Vector3.zero, Quaternion.identity, Vector3.one),
                Children = children
            };
        }
        
        
        /// <summary>
        /// Returns head bone
        /// </summary>
        private static UnresolvedBone ConvertJointsToBone(List<JointStore> joints)
        {
            // Builds from the last joint backwards, so each new bone wraps the previous one as its
            // only child and the bone from joints[0] ends up as the root. The list must not be
            // empty.
            var prevStore = joints[^1];
            var prevBone = new UnresolvedBone()
            {
                Id = new UnresolvedBoneId(prevStore.Name).MakeAdditional(),
                Transform = new Transform(prevStore.Position, prevStore.Rotation, Vector3.one),
                Children = new Dictionary<UnresolvedBoneId, UnresolvedBone>()
            };
            for (var i = joints.Count - 2; i >= 0; i--)
            {
                var store = joints[i];
                prevBone = new UnresolvedBone
                {
                    Id = new UnresolvedBoneId(store.Name).MakeAdditional(),
                    Transform = new Transform(store.Position, store.Rotation, Vector3.one),
                    Children = new Dictionary<UnresolvedBoneId, UnresolvedBone>
                    {
                        {prevBone.Id, prevBone}
                    }
                };
            }

            // The JointStore poses are global in curve space; this rewrites each transform
            // relative to its parent, starting from identity at the root.
            BoneGlobalToLocalAux(prevBone, Matrix4x4.identity);

            return prevBone;
        }
        
        private static void BoneGlobalToLocalAux(UnresolvedBone bone, Matrix4x4 parentTransform)
        {
            var original = Matrix4x4.TRS(bone.Transform.Position, bone.Transform.Rotation, bone.Transform.Scale);
            // bone.Transform still holds the global pose here, and multiplying by the inverse of
            // the parent's global matrix yields the local pose.
            var matrix = parentTransform.inverse * original;
            MatrixUtil.DecomposeTRS(matrix, out var position, out var rotation, out var scale);
            // Scale is reset to one, dropping whatever scale the decomposition produced.
            bone.Transform = new Transform(position, rotation, Vector3.one);
            if (bone.Children.Count == 0) return;
            var childBone = bone.Children.First().Value;
            // parentTransform * matrix rebuilds this bone's global matrix for the child. Only the
            // first child is followed, which covers a single-child chain.
            BoneGlobalToLocalAux(childBone, parentTransform * matrix);
        }

        private static List<Vector3> CalculateWeightAnchorPoints(HairBoneGroup hairBoneGroup, HairBoneGenerateMode generateMode, List<AxisHintHair> axisHintHairs, ParameterGenerationInfo parameterGenerationInfo)
        {
            Curve3 curve = null;
            // AutoGrouping, or any hint count other than one, goes through sampling and fitting.
            // Auto mode always lands here because GenerateJointsAutomatically sets AutoGrouping
            // first.
            if (hairBoneGroup.AutoGrouping || axisHintHairs.Count != 1)
            {
                var curvePoints = new List<Vector3>();
                var curveDirs = new List<Vector3>();
                foreach (var axisHintHair in axisHintHairs)
                {
                    var axisHintHairStrand = axisHintHair.hairStrand;
                    var axisHintHairGroup = axisHintHair.hairGroup;
                    if (axisHintHairStrand == null || axisHintHairGroup == null || axisHintHairStrand.ControlPoints.Count <= 1) continue;
                    var axisHintHairCurve = axisHintHairStrand.GetCurve(axisHintHairGroup.GuideLocalToPartOrigin);
                    var guideLength = axisHintHairCurve.Length;
                    // Takes about one sample per 0.01 of length, with at least 2. A strand 0.15
                    // long gives 15, samples t = 0/15 to 13/15 with a direction toward the next
                    // sample, then adds the tip at t = 1. Each strand therefore adds one more
                    // point than directions.
                    var dividedCurveNum = (int)Mathf.Max(guideLength / 0.01f, 2);
                     if (float.IsNaN(guideLength))
                     {
                         Debug.LogWarningFormat("Illegal number: {0}, {1}, {2}", axisHintHairStrand.Id, dividedCurveNum, guideLength);
                         continue;
                     }
                    for (var i = 0; i < dividedCurveNum - 1; i++)
                    {
                        var cp = axisHintHairCurve.Interpolate((float)i / dividedCurveNum);
                        var dir = (axisHintHairCurve.Interpolate((float)(i + 1) / dividedCurveNum) - cp).normalized;
                        curvePoints.Add(cp);
                        curveDirs.Add(dir);
                    }

                    curvePoints.Add(axisHintHairCurve.Interpolate(1.0f));
                }

                // With exactly one hint under AutoGrouping, that hint's own curve is used without
                // fitting.
                if (axisHintHairs.Count == 1)
                {
                    var axisHintHair = axisHintHairs[0];
                    var axisHintHairStrand = axisHintHair.hairStrand;
                    var axisHintHairGroup = axisHintHair.hairGroup;
                    curve = axisHintHairStrand.GetCurve(axisHintHairGroup.GuideLocalToPartOrigin);
                }
                else if (curvePoints.Count == 0 || curveDirs.Count == 0)
                {
                    // With no usable samples, the method gives up when there are no hints and
                    // otherwise falls back to the first hint's curve.
                    if (axisHintHairs.Count == 0) return null;
                    var axisHintHair = axisHintHairs[0];
                    var axisHintHairStrand = axisHintHair.hairStrand;
                    var axisHintHairGroup = axisHintHair.hairGroup;
                    curve = axisHintHairStrand.GetCurve(axisHintHairGroup.GuideLocalToPartOrigin);
                }
                else
                {
                    var center = curvePoints.Aggregate((acc, v) => acc + v) / curvePoints.Count;
                    // avgDir is the plain mean of unit directions and is not renormalized; only
                    // its direction matters to the dot-product ordering below.
                    var avgDir = curveDirs.Aggregate((acc, v) => acc + v) / curveDirs.Count;
                    var pointsCenterDistances = curvePoints.Select((v, i) => new KeyValuePair<int, Vector3>(i, v)).OrderBy(arg => (arg.Value - center).magnitude)
                        .ToList();

                    var centerPoint = new Vector3(0, 0, 0);
                    // Adds one fifth of each of the five samples nearest the mean, so the middle
                    // control point is built from actual sampled points near the center.
                    for (var i = 0; i < 5 && i < pointsCenterDistances.Count; i++)
                    {
                        centerPoint += pointsCenterDistances[i].Value / 5;
                    }

                    // Orders the samples by how far they lie along avgDir from centerPoint,
                    // largest first.
                    var pointsDirectionRange = curvePoints.Select((v, i) => new KeyValuePair<int, Vector3>(i, v)).OrderByDescending(arg => Vector3.Dot(arg.Value - centerPoint, avgDir)).ToList();

                    var startPoint = new Vector3(0, 0, 0);
                    var endPoint = new Vector3(0, 0, 0);
                    // startPoint comes from the five samples farthest along avgDir, and endPoint
                    // from the five least far, each added at one fifth.
                    for (var i = 0; i < 5 && i < pointsDirectionRange.Count; i++)
                    {
                        startPoint += pointsDirectionRange[i].Value / 5;
                        endPoint += pointsDirectionRange[^(1 + i)].Value / 5;
                    }
                    
                    // The curve runs from endPoint through centerPoint to startPoint, which is
                    // along avgDir and so follows the root-to-tip direction in which the strands
                    // were sampled.
                    curve = new Curve3(new[] { endPoint, centerPoint, startPoint }, 100, 0.02f);
                }

                // Only Auto mode rewrites BoneCount, SpringRootRate and stiffness, and a rejection
                // there discards the hair.
                if (generateMode == HairBoneGenerateMode.Auto && curve != null)
                {
                    if (!CalculateHairParameter(hairBoneGroup, curve, parameterGenerationInfo)) return null;
                }
            }
            else
            {
                // Manual or Inherit without AutoGrouping and with exactly one hint uses that
                // hint's curve as is and keeps the group's existing parameters.
                var axisHintHair = axisHintHairs[0];
                curve = axisHintHair.hairStrand.GetCurve(axisHintHair.hairGroup.GuideLocalToPartOrigin);
            }
            
            if (curve == null) return null;
            return CalculateAnchorPointsFromCurve(hairBoneGroup, curve);
        }


        private static bool CalculateHairParameter(HairBoneGroup hairBoneGroup, Curve3 curve, ParameterGenerationInfo parameterGenerationInfo)
        {
            MatrixUtil.DecomposeTRS(parameterGenerationInfo.head, out var headPos, out _, out _);
            MatrixUtil.DecomposeTRS(parameterGenerationInfo.faceTop, out var faceTopPos3, out _, out _);
            var isIntersectionStart = false;
            var isTailHairIntersected = false;

            
            // hairLength is the curve's own length, while accumulatedLength below sums the
            // straight segments between CurvePoints.
            var hairLength = curve.Length;
            var tailHairLength = 0f;
            var tailHairStartLength = 0f;
            var hairLengthWithoutCollider = 0f;
            var accumulatedLength = 0f;

            var isFloatingStart = false;
            var floatingHairLength = 0f;
            var isNotSway = true;
            var curvePoints = curve.CurvePoints.ToArray();
            // Curve points are shifted by the head position before raycasting, and each ray is
            // aimed back toward the vertical line through the first shifted point.
            var curvePointRoot = headPos + curvePoints[0];
            for (var i = 1; i < curvePoints.Length; i++)
            {
                if (float.IsNaN(curvePoints[i].magnitude)) continue;
                var curvePoint = headPos + curvePoints[i];
                var useCollider = GetRayCastHitPos(parameterGenerationInfo, curvePointRoot, curvePoint); // Actual ray casting
                var rayCastHit = useCollider.Item1;
                var raycastHitPos = useCollider.Item2;

                var rayCastDist = GetRayCastDist(headPos, curvePoint, raycastHitPos, rayCastHit); // Leave it even when raycast does not hit

                // While rays hit, isIntersectionStart stays true until the curve first leaves the
                // collider. That exit sets isTailHairIntersected and records the length walked up
                // to the previous point, and any later hit leaves isIntersectionStart false.
                if (rayCastHit)
                {
                    isIntersectionStart = !isTailHairIntersected;
                }
                else if (isIntersectionStart)
                {
                    isIntersectionStart = false;
                    isTailHairIntersected = true;
                    hairLengthWithoutCollider = accumulatedLength;
                }

                // Only the last point can clear isNotSway, and it does so when that point's ray
                // distance is above 0.02.
                if (!IsNotSway(curvePoints, i, rayCastDist)) isNotSway = false;

                var useIsFloating = IsFloating(curvePoints, i, isFloatingStart);

                var isFloating = useIsFloating.Item1;
                var dirLength = useIsFloating.Item2;
                
                // Only the first segment along FloatingDir counts, and floatingHairLength is the
                // length through the end of that segment.
                if (isFloating)
                {
                    floatingHairLength = accumulatedLength + dirLength;
                    isFloatingStart = true;
                }

                accumulatedLength += dirLength;
            }

            // Fraction of the length walked before the curve left the collider; it is zero if the
            // curve never left.
            var hairLengthWithoutColliderWeightedCalculatedRate = hairLengthWithoutCollider / hairLength;


            var tailHairRate = 0f;
            var weightedLength = 0f;
            // The cases are tried in order: tail hair, hair that leaves the collider before 90% of
            // its length, and hair whose tip sways. Anything else returns false and changes no
            // group field.
            var isTailHair = IsTailHair(faceTopPos3, curvePoints, headPos);
            if (isTailHair)
            {
                tailHairStartLength = hairLength * TailHairRootRate;
                weightedLength = TailHairRootRate;
                // isIntersectionStart being still true after the loop means the tip was on the
                // collider and the curve never left it.
                if (IsTwinTailBackHair(curvePoints, headPos, isIntersectionStart)) return false;
            }
            else if (isTailHairIntersected && hairLengthWithoutColliderWeightedCalculatedRate < LongHairRootRateThreshold)
            {
                tailHairStartLength = hairLengthWithoutCollider;
                weightedLength = hairLengthWithoutColliderWeightedCalculatedRate;
            }
            else if (!isNotSway)
            {
                if (isFloatingStart)
                {
                    tailHairStartLength = floatingHairLength;
                    weightedLength = floatingHairLength / hairLength;
                }
                else
                {
                    tailHairStartLength = hairLength * SpikyHairRootRate;
                    weightedLength = SpikyHairRootRate;
                }
            }
            else
            {
                return false;
            }

            // Gives the length of the springing part. For tail hair of length 0.5, the start is
            // 0.05 and this is 0.45, so the bone count is (int)(log10(13.5) × 4) − 1 = 4 − 1 = 3.
            tailHairLength = hairLength - tailHairStartLength;

            var boneCount = CalculateBoneCount(tailHairLength, isTailHair);
            

            // The floor of one covers short tails: for a 0.03 tail, log10(0.9) × 4 ≈ −0.18, which
            // truncates to 0.
            hairBoneGroup.BoneCount = Mathf.Max(boneCount, 1);
            hairBoneGroup.SpringRootRate = weightedLength;
            // For a 0.45 tail this gives (1 − 0.45) × 0.5 = 0.275.
            hairBoneGroup.VRMSpringBoneStiffness = (1f - Mathf.Min(tailHairLength, 1f)) * StiffnessWight;
            return true;
        }

        private static List<Vector3> CalculateAnchorPointsFromCurve(HairBoneGroup hairBoneGroup, Curve3 curve)
        {
            // Returns BoneCount + 2 points: the curve start, then BoneCount + 1 points spread
            // evenly from SpringRootRate to the tip. BoneCount 3 with rate 0.1 gives t = 0, 0.1,
            // 0.4, 0.7 and 1.0.
            var numBone = hairBoneGroup.BoneCount + 1;
            var startPoint = hairBoneGroup.SpringRootRate;
            var result = new List<Vector3>
            {
                curve.Interpolate(0f)
            };
            for (var i = 0; i < numBone; i++)
            {
                result.Add(curve.Interpolate(startPoint + (1 - startPoint) * i / (numBone - 1)));
            }

            return result;
        }


        private static List<JointStore> CalculateJointPoints(string key, int numBones, List<Vector3> anchors)
        {
            // Builds numBones + 1 joints from anchors[1] to anchors[numBones + 1], skipping the
            // curve start, so anchors needs at least numBones + 2 points.
            var num = numBones + 1;
            var joints = new List<JointStore>();

            for (var i = 1; i < num + 1; i++)
            {
                Vector3 normalizeDirection;
                // The last joint has no next anchor, so it reuses the incoming direction.
                if (i >= num)
                {
                    var direction = anchors[i] - anchors[i - 1];
                    normalizeDirection = direction.normalized;
                }
                else
                {
                    var direction = anchors[i + 1] - anchors[i];
                    normalizeDirection = direction.normalized;
                }

                // rotation maps local up onto the bone direction, and t and b are the resulting
                // local right and forward axes.
                var rotation = Quaternion.FromToRotation(Vector3.up, normalizeDirection);
                var t = rotation * Vector3.right;
                var b = rotation * Vector3.forward;
                // direction2 = k·(t − r·b) with r = t.x / b.x, so its world X component t.x −
                // r·b.x is zero. Because t and b are orthonormal, k = 1/√(1 + r²) gives it unit
                // length.
                var k = Mathf.Sqrt(1 / (1 + Mathf.Pow(Vector3.Dot(t, Vector3.right) / Vector3.Dot(b, Vector3.right), 2)));
                var direction2 = -k * Vector3.Dot(t, Vector3.right) / Vector3.Dot(b, Vector3.right) * b + k * t;
                var normalizeDirection2 = direction2.normalized;
                // Flipped so that the joint's forward axis faces +Z rather than −Z.
                if (Vector3.Dot(normalizeDirection2, Vector3.forward) < 0)
                {
                    normalizeDirection2 = -normalizeDirection2;
                }

                // b and normalizeDirection2 are both perpendicular to the bone direction, so
                // rotation2 twists the joint about its own axis. Up stays on the bone while
                // forward turns into the YZ plane.
                var rotation2 = Quaternion.FromToRotation(b, normalizeDirection2);
                joints.Add(new JointStore
                {
                    Position = anchors[i],
                    Rotation = rotation2 * rotation,
                    Name = $"HairJoint-{key}-{i}"
                });
            }

            return joints;
        }

        private static (bool, Vector3, Vector3) GetRayCastHitPos(ParameterGenerationInfo parameterGenerationInfo,
            Vector3 curvePointRoot,
            Vector3 curvePoint)
        {
            // Horizontal vector from the curve point to the root's vertical line at the point's
            // height, so its length is the horizontal distance to that line.
            var rayCastDirection = new Vector3(curvePointRoot.x, curvePoint.y, curvePointRoot.z) - curvePoint;

            // The ray starts ten of these lengths past the point, on the side away from the root.
            // It is cast back through the point toward the root with no distance limit.
            var result = parameterGenerationInfo.collider.Raycast(curvePoint - rayCastDirection * 10, rayCastDirection, out var hit, out _, out _, Mathf.Infinity);
            // The tuple holds the hit flag, the hit position from the first out value, and the ray
            // direction.
            return (result, hit, rayCastDirection);
        }

        private static float GetRayCastDist(Vector3 headPos, Vector3 curvePoint, Vector3 hitPos, bool isHit)
        {
            var hitDist = (curvePoint - hitPos).magnitude;
            if (isHit)
            {
                // On a hit, a point no farther from the head than the hit position gives 0;
                // otherwise the result is the point's distance to the hit.
                hitDist = (curvePoint - headPos).magnitude > (hitPos - headPos).magnitude ? hitDist : 0f;
            }

            return hitDist;
        }

        private static bool IsNotSway(IReadOnlyList<Vector3> curvePoints, int curvePointIndex, float rayDist)
        {
            // Every index except the last passes. The last passes only when its distance is 0.02
            // or less.
            return curvePointIndex != curvePoints.Count - 1 || 0.02f >= rayDist;
        }

        private static (bool, float) IsFloating(IReadOnlyList<Vector3> curvePoints, int curvePointIndex, bool floatingFlag)
        {
            var direction = curvePoints[curvePointIndex] - curvePoints[curvePointIndex - 1];
            // direction and diffC are the same segment vector, and its magnitude is returned as
            // the segment length added to the running total.
            var diffC = curvePoints[curvePointIndex] - curvePoints[curvePointIndex - 1];
            var a = Vector3.Dot(direction.normalized, FloatingDir);
            // Once floatingFlag is set, the first value is always false.
            return (!floatingFlag && a > FloatingDirSimilalityThreshold, diffC.magnitude);
        }

        private static bool IsTailHair(Vector3 faceTopPos3, IReadOnlyList<Vector3> curvePoints, Vector3 headPos)
        {
            var faceTopPos2 = (Vector2)faceTopPos3;
            // Compares in the XY plane only, using the root's X as is and its Y shifted by the
            // head's Y. A root more than 0.05 from faceTop counts as tail hair.
            var hairRootPos2 = new Vector2(curvePoints[0].x, headPos.y + curvePoints[0].y);
            var dist = (faceTopPos2 - hairRootPos2).magnitude;

            return dist > 0.05f;
        }

        private static bool IsTwinTailBackHair(IReadOnlyList<Vector3> curvePoints, Vector3 headPos, bool onBaseHair)
        {
            var tailEndDirection = curvePoints.Last() - curvePoints.First();

            var backHairRegion = tailEndDirection.y > TwinTailBackHairThresholdY && tailEndDirection.z > TwinTailBackHairThresholdZ;

            // True only when the tip was still on the collider, the head's Z exceeds the unshifted
            // root's Z, and the tip lies more than 0.01 above and ahead (+Y, +Z) of the root.
            return onBaseHair && headPos.z > curvePoints[0].z && backHairRegion;
        }

        private static int CalculateBoneCount(float tailLength, bool isTailHair)
        {
            // The cast truncates toward zero, so a tail of 1.0 gives log10(30) × 4 ≈ 5.9, which
            // becomes 5. Tail hair subtracts one more, so the result can be zero or negative.
            var rawBoneCount = (int)(Mathf.Log10(tailLength * BoneCountWeight1) * BoneCountWeight2);
            return isTailHair ? rawBoneCount - 1 : rawBoneCount;
        }
    }
}
