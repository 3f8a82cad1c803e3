/*
 * Models one brush-drawn hair strand: an id, a localized name, a visibility flag, transfer info, a
 * parameter set and an ordered list of control points, each with a point, a normal and a UV. It
 * converts to and from its protobuf message, rebuilding the parameter set and the point list on
 * load. GetCurve turns the points into a Curve3. Smooth resamples the points along that curve and
 * recomputes their UVs on a GeneralizedCylinder. FitToGuide places each point on the cylinder from
 * its UV plus the strand's and the group's position offsets. Flip mirrors the UVs and the X
 * offset, then refits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common.Algorithm;
using CyveZo.Common.Types;
using CyveZo.Protobuf;
using CyveZo.Protobuf.Specifics;
using Matrix4x4 = UnityEngine.Matrix4x4;
using Vector3 = UnityEngine.Vector3;
using Vector2 = UnityEngine.Vector2;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class BrushHair : IProtobufConvertibleObject<CyveZo.Protobuf.Specifics.BrushHair>, IHair
    {
        public string Id { get; set; }
        public LocalizedString Name { get; set; } = HairLocalizationKeyUtil.CreateBrushHairStrandUnindexed();
        public bool IsVisible { get; set; }
        public TransferElementInfo TransferElementInfo { get; set; }
        public BrushHairParameterSet ParameterSet { get; set; }
        public List<ControlPoint> ControlPoints { get; set; }


        /// <summary>
        /// Name, ParameterSet and every control point get their own copies, while
        /// TransferElementInfo is assigned directly. Id is kept, so Duplicate is what gives a copy
        /// a new id.
        /// </summary>
        public BrushHair CloneSpecificDeep()
        {
            return new BrushHair
            {
                Id = Id,
                Name = new LocalizedString(Name),
                IsVisible = IsVisible,
                TransferElementInfo = TransferElementInfo,
                ParameterSet = ParameterSet.CloneSpecificDeep(),
                ControlPoints = ControlPoints.Select(x => x.CloneSpecificDeep()).ToList()
            };
        }


        public CyveZo.Protobuf.Specifics.BrushHair ToProtobuf()
        {
            var serialized = new CyveZo.Protobuf.Specifics.BrushHair
            {
                Id = Id,
                LocalizedName = Name,
                IsVisible = IsVisible,
                TransferElementInfo = TransferElementInfo.ToOptionalProtobuf(),
                ParameterSet = ParameterSet.ToProtobuf()
            };
            // A repeated protobuf field is filled with AddRange rather than set in the
            // initializer, and the point order is kept.
            serialized.ControlPoints.AddRange(ControlPoints.Select(x => x.ToProtobuf()));
            return serialized;
        }

        public void FromProtobuf(int schemaVersion, CyveZo.Protobuf.Specifics.BrushHair serialized)
        {
            Id = serialized.Id;
            // A message with LocalizedName uses it as is. A message with only the plain Name
            // string gets it wrapped as the UserDefinedString of the default strand key. If both
            // are absent, Name keeps whatever it held before, which on a fresh object is the
            // default from the property initializer.
            if (serialized.LocalizedName != null)
            {
                Name = serialized.LocalizedName;
            }
            else
            if (!string.IsNullOrEmpty(serialized.Name))
            {
                // for older version
                Name = new LocalizedString(HairLocalizationKeyUtil.CreateBrushHairStrandUnindexed())
                {
                    UserDefinedString = serialized.Name
                };
            }
            IsVisible = serialized.IsVisible;

            // For data below schema version 5, the stored flag is overridden and the strand is
            // loaded as visible.
            if (schemaVersion < 5)
            {
                IsVisible = true;
            }

            TransferElementInfo = serialized.TransferElementInfo.ToOptionalObject(schemaVersion);
            ParameterSet = new BrushHairParameterSet();
            ParameterSet.FromProtobuf(schemaVersion, serialized.ParameterSet);
            // Each point starts from default(ControlPoint) and is filled from its serialized
            // counterpart, so the list keeps the message's order and count.
            ControlPoints = serialized.ControlPoints.Select(x =>
            {
                ControlPoint point = default(ControlPoint);
                point.FromProtobuf(schemaVersion, x);
                return point;
            }).ToList();
        }


        /// <summary>
        /// Needs at least two points. baseDirection is the unit vector from point 1 to point 0, so
        /// it points back past the root, and d is its dot product with the root normal. The extra
        /// control point is root + baseDirection - (d + 0.3) * normal. For example, if
        /// baseDirection is perpendicular to the normal, then d = 0 and control lies one unit
        /// behind the root and 0.3 units against the normal.
        /// </summary>
        public Curve3 GetCurve(Matrix4x4 transform)
        {
            if (ControlPoints.Count <= 1)
            {
                throw new ArgumentException("Hair points are not set.");
            }

            var baseDirection = (
                transform.MultiplyPoint(ControlPoints[0].Point) - transform.MultiplyPoint(ControlPoints[1].Point)
            ).normalized;

            float d = Vector3.Dot(baseDirection, transform.MultiplyVector(ControlPoints[0].Normal).normalized);
            var control = transform.MultiplyPoint(ControlPoints[0].Point) + baseDirection -
                          (d + 0.3f) * transform.MultiplyVector(ControlPoints[0].Normal).normalized;

            return new Curve3(
                ControlPoints.Select(arg => transform.MultiplyPoint(arg.Point)).ToArray(),
                Smooth(ControlPoints.Select(arg => transform.MultiplyVector(arg.Normal).normalized).ToArray()),
                control,
                100,
                0.005f
            );
        }

        /// <summary>
        /// Applies a 7-wide moving average to the interior entries, while the first three and last
        /// three entries are copied unchanged. With 10 normals, entries 3 to 6 each become the mean
        /// of entries i-3 to i+3. With fewer than 7 entries, every entry is copied. The averaged
        /// vectors are not renormalized.
        /// </summary>
        private static Vector3[] Smooth(Vector3[] vs)
        {
            int length = 7;
            var vs1 = new Vector3[vs.Length];
            for (int i = 0; i < length / 2 && i < vs.Length; i++)
            {
                vs1[i] = vs[i];
            }

            for (int i = Mathf.Max(vs.Length - length / 2, 0); i < vs.Length; i++)
            {
                vs1[i] = vs[i];
            }

            for (int i = length / 2; i < vs.Length - length / 2; i++)
            {
                for (int j = 0; j < length; j++)
                {
                    // vs1 starts zeroed, so the sum builds up from zero before the division by 7.
                    vs1[i] += vs[i + j - length / 2];
                }

                vs1[i] /= length;
            }

            return vs1;
        }

        /// <summary>
        /// Resample control points to the given rate.
        /// </summary>
        /// <param name="rate">Leave rate of the original number of control points.</param>
        internal void Smooth(GeneralizedCylinder generalizedCylinder, BrushHairGroupHairParameterSet hairGroupHairParameterSet, BrushHairHairParameterSet hairHairParameterSet, float rate = 0.7f)
        {
            // The curve is built before ControlPoints is replaced, because GetCurve reads the old
            // list. n = ceil(count * rate), so 10 points at 0.7 become 7 points sampled at
            // parameters 0, 1/6, ..., 1, which includes both ends.
            var curve = GetCurve(Matrix4x4.identity);
            int n = (int)Mathf.Ceil(ControlPoints.Count * rate);
            ControlPoints = new List<ControlPoint>(n);
            for (int i = 0; i < n; i++)
            {
                Vector3 normal;
                var point = curve.InterpolateWithMeta(i / (float)(n - 1), out normal);
                // The UV comes from the cylinder at the resampled point and normal, then has the
                // group and hair offsets removed by DeoffsetUv.
                ControlPoints.Add(new ControlPoint
                {
                    Point = point,
                    Normal = normal,
                    Uv = HairDeoffsetUvUtil.DeoffsetUv(generalizedCylinder.CalculateUvAt(point, normal), hairGroupHairParameterSet, hairHairParameterSet)
                });
            }
        }

        internal void Flip(GeneralizedCylinder generalizedCylinder, BrushHairGroupHairParameterSet brushHairGroupHairParameterSet)
        {
            // Only the UV x is negated. Points and normals are left as they are because FitToGuide
            // recomputes both.
            for (int i = 0; i < ControlPoints.Count; i++)
            {
                ControlPoints[i] = new ControlPoint
                {
                    Point = ControlPoints[i].Point,
                    Normal = ControlPoints[i].Normal,
                    Uv = new Vector2(-ControlPoints[i].Uv.x, ControlPoints[i].Uv.y)
                };
            }

            // PositionOffsetX is nullable, and a null offset stays null. The refit treats it as
            // zero.
            ParameterSet.HairParameterSet.PositionOffsetX = -ParameterSet.HairParameterSet.PositionOffsetX;

            FitToGuide(generalizedCylinder, brushHairGroupHairParameterSet);
        }

        internal void FitToGuide(GeneralizedCylinder generalizedCylinder, BrushHairGroupHairParameterSet brushHairGroupHairParameterSet)
        {
            for (int i = 0; i < ControlPoints.Count; i++)
            {
                // The angle is (hair X offset + group X offset + uv.x) * 360, wrapped into [0,
                // 360], so one X unit is a full turn. For example, a sum of -0.25 gives -90, which
                // wraps to 270.
                var normalizedAngle = NormalizeAngle((ParameterSet.HairParameterSet.PositionOffsetX.GetValueOrDefault() + brushHairGroupHairParameterSet.PositionOffsetX + ControlPoints[i].Uv.x) * 360, out _);
                Vector3 normal;
                // The height parameter is the hair Y offset plus the group Y offset plus uv.y. The
                // stored normal is taken from CalculateNormalAt(pos), and the UV is kept.
                var pos = generalizedCylinder.Interpolate(ParameterSet.HairParameterSet.PositionOffsetY.GetValueOrDefault() + brushHairGroupHairParameterSet.PositionOffsetY + ControlPoints[i].Uv.y, normalizedAngle, out normal);

                ControlPoints[i] = new ControlPoint
                {
                    Point = pos,
                    Normal = generalizedCylinder.CalculateNormalAt(pos),
                    Uv = ControlPoints[i].Uv
                };
            }
        }

        internal BrushHair Duplicate(Blob blob, Common common)
        {
            var copy = CloneSpecificDeep();
            // The "N" format gives 32 hex digits with no hyphens.
            copy.Id = Guid.NewGuid().ToString("N");

            // The clone still refers to the original width curve, so the curve is duplicated and
            // the copy is pointed at the new curve's id.
            if (copy.ParameterSet.HairParameterSet.HairWidthCurveId != null)
            {
                copy.ParameterSet.HairParameterSet.HairWidthCurveId = common.DuplicateCurveDeep(common, blob, blob, copy.ParameterSet.HairParameterSet.HairWidthCurveId).Id;
            }

            return copy;
        }

        /// <summary>
        /// Shifts t by 360 until it lies in [0, 360], and offset holds the total shift. For
        /// example, -450 becomes 270 with offset 720, and 800 becomes 80 with offset -720. Exactly
        /// 360 stays 360.
        /// </summary>
        private static float NormalizeAngle(float t, out float offset)
        {
            float t1 = 0;
            while (t < 0)
            {
                t += 360;
                t1 += 360;
            }

            while (t > 360)
            {
                t -= 360;
                t1 -= 360;
            }

            offset = t1;
            return t;
        }
    }
}
