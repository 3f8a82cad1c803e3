/*
 * Models a procedural hair strand with its id, localized name, visibility, transfer info,
 * parameter set and control points, and supports a protobuf round trip and cloning. FromProtobuf
 * also upgrades older data, taking the name from a legacy string and forcing visibility on below
 * schema version 5. Duplicate and ConvertToBrush build new strands with fresh GUID ids. GetCurve
 * turns the transformed control points into a Curve3 whose normals are smoothed by Smooth.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common.Types;
using CyveZo.Protobuf.Specifics;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class ProceduralHair : IProtobufConvertibleObject<CyveZo.Protobuf.Specifics.ProceduralHair>, IHair
    {
        public string Id { get; set; }
        /// <summary>
        /// Starts as the unindexed procedural hair strand name from HairLocalizationKeyUtil;
        /// FromProtobuf keeps this value when the message has neither a localized nor a legacy
        /// name.
        /// </summary>
        public CyveZo.Protobuf.LocalizedString Name { get; set; } 
            = HairLocalizationKeyUtil.CreateProceduralHairStrandUnindexed(null);
        public bool IsVisible { get; set; }
        public TransferElementInfo TransferElementInfo { get; set; }
        public ProceduralHairParameterSet ParameterSet { get; set; }
        public List<ControlPoint> ControlPoints { get; set; }
        
        /// <summary>
        /// Name goes through the protobuf copy constructor, and ParameterSet and each ControlPoint
        /// are cloned, but TransferElementInfo is the same instance in both strands. A null
        /// ParameterSet or ControlPoints throws.
        /// </summary>
        public ProceduralHair CloneSpecificDeep()
        {
            return new ProceduralHair
            {
                Id = Id,
                Name = new CyveZo.Protobuf.LocalizedString(Name),
                IsVisible = IsVisible,
                TransferElementInfo = this.TransferElementInfo,
                ParameterSet = ParameterSet.CloneSpecificDeep(),
                ControlPoints = ControlPoints.Select(x => x.CloneSpecificDeep()).ToList(),
            };
        }

        public CyveZo.Protobuf.Specifics.ProceduralHair ToProtobuf()
        {
            // LocalizedName receives the same LocalizedString instance as Name, so editing the
            // message's name also changes this strand's name.
            var p = new CyveZo.Protobuf.Specifics.ProceduralHair
            {
                Id = this.Id,
                LocalizedName = this.Name,
                IsVisible = this.IsVisible,
                TransferElementInfo = this.TransferElementInfo.ToOptionalProtobuf(),
                ParameterSet = this.ParameterSet.ToProtobuf(),
            };
            // Repeated protobuf fields have no setter, so the control points are appended to the
            // list the message already owns.
            p.ControlPoints.AddRange(ControlPoints.Select(x => x.ToProtobuf()));
            return p;
        }

        public void FromProtobuf(int schemaVersion, CyveZo.Protobuf.Specifics.ProceduralHair serialized)
        {
            this.Id = serialized.Id;
            
            // A localized name wins over the legacy plain Name string. The legacy string becomes
            // the user-defined text on the default key, and an empty legacy string is skipped.
            if (serialized.LocalizedName != null)
            {
                this.Name = serialized.LocalizedName;
            }
            else if (!string.IsNullOrEmpty(serialized.Name))
            {
                this.Name = new CyveZo.Protobuf.LocalizedString(
                    HairLocalizationKeyUtil.CreateProceduralHairStrandUnindexed(null))
                {
                    UserDefinedString = serialized.Name
                };
            }
            
            this.IsVisible = serialized.IsVisible;
            // Data older than schema version 5 is treated as visible whatever it stored; for
            // example, version 4 with IsVisible false loads as true.
            if (schemaVersion < 5)
            {
                this.IsVisible = true;
            }
            this.TransferElementInfo = serialized.TransferElementInfo.ToOptionalObject(schemaVersion);
            
            this.ParameterSet = new ProceduralHairParameterSet();
            this.ParameterSet.FromProtobuf(schemaVersion, serialized.ParameterSet);
            
            this.ControlPoints = serialized.ControlPoints.Select(x =>
            {
                var c = new ControlPoint();
                c.FromProtobuf(schemaVersion, x);
                return c;
            }).ToList();
        }
        
        /// <summary>
        /// The copy gets a new id, and a set HairWidthCurveId is pointed at a fresh deep copy of
        /// that curve made through common, so editing the copy's width curve leaves the source
        /// curve alone. TransferElementInfo stays shared, as in CloneSpecificDeep.
        /// </summary>
        internal ProceduralHair Duplicate(Blob blob, Common common)
        {
            // Currently make a deep clone
            var duplicated = this.CloneSpecificDeep();

            duplicated.Id = Guid.NewGuid().ToString("N");
            if (duplicated.ParameterSet.HairParameterSet.HairWidthCurveId != null)
            {
                duplicated.ParameterSet.HairParameterSet.HairWidthCurveId = common
                    .DuplicateCurveDeep(common, blob, blob, duplicated.ParameterSet.HairParameterSet.HairWidthCurveId)
                    .Id;
            }

            return duplicated;
        }

        public Curve3 GetCurve(Matrix4x4 transform)
        {
            if (this.ControlPoints.Count <= 1)
            {
                throw new ArgumentException("Hair points are not set.");
            }
            // The unit vector runs from the second transformed point to the first, and dot is its
            // cosine against the first normal. The extra point lies one unit along that vector and
            // (dot + 0.3) against the normal; for example, with dot 0 it is 0.3 units against the
            // normal.
            var offsetPerSide = (transform.MultiplyPoint(this.ControlPoints[0].Point) - transform.MultiplyPoint(this.ControlPoints[1].Point)).normalized;
            var dot = Vector3.Dot(offsetPerSide, transform.MultiplyVector(this.ControlPoints[0].Normal).normalized);
            var secondOffsetPerSide =
                transform.MultiplyPoint(this.ControlPoints[0].Point) + offsetPerSide - (dot + 0.3f) *
                transform.MultiplyVector(this.ControlPoints[0].Normal).normalized;
            return new Curve3(
                this.ControlPoints.Select(arg => transform.MultiplyPoint(arg.Point)).ToArray(),
                Smooth(this.ControlPoints
                    .Select(arg => transform.MultiplyVector(arg.Normal).normalized)
                    .ToArray()),
                secondOffsetPerSide,
                100,
                0.005f);
        }

        /// <summary>
        /// Moving average over a window of 7 with a half width of 3: the first and last three
        /// entries are copied, and each interior entry sums itself and three neighbours per side,
        /// then divides by 7. For 10 vectors, indices 0 to 2 and 7 to 9 are copied and 3 to 6 are
        /// averaged. With 6 or fewer vectors, every entry is copied unchanged, and averaged vectors
        /// are not renormalized.
        /// </summary>
        private static Vector3[] Smooth(Vector3[] vs)
        {
            var smoothWidth = 7;
            var result = new Vector3[vs.Length];
            for (var i = 0; i < smoothWidth / 2 && i < vs.Length; i++)
            {
                result[i] = vs[i];
            }
            for (var i = Mathf.Max(vs.Length - smoothWidth / 2, 0); i < vs.Length; i++)
            {
                result[i] = vs[i];
            }
            for (var i = smoothWidth / 2; i < vs.Length - smoothWidth / 2; i++)
            {
                for (var j = 0; j < smoothWidth; j++)
                {
                    result[i] += vs[i + j - smoothWidth / 2];
                }
                result[i] /= (float)smoothWidth;
            }

            return result;
        }

        /// <summary>
        /// Makes a brush strand with a new id, position offsets left null and hair values copied
        /// field by field. Name, TransferElementInfo, HairMaterialReference and the width curve id
        /// are shared, while texture parameters and control points are cloned.
        /// </summary>
        internal BrushHair ConvertToBrush(Blob blob, Common common)
        {
            return new BrushHair
            {
                Id = Guid.NewGuid().ToString("N"),
                Name = this.Name,
                IsVisible = this.IsVisible,
                TransferElementInfo = this.TransferElementInfo,
                ParameterSet = new BrushHairParameterSet
                {
                    HairMaterialReference = this.ParameterSet.HairMaterialReference,
                    TextureParameterSet = this.ParameterSet.TextureParameterSet.CloneSpecificDeep(),
                    HairParameterSet = new BrushHairHairParameterSet
                    {
                        PositionOffsetX = null,
                        PositionOffsetY = null,
                        WidthScale = this.ParameterSet.HairParameterSet.WidthScale,
                        ThicknessScale = this.ParameterSet.HairParameterSet.ThicknessScale,
                        TwistAmplitude = this.ParameterSet.HairParameterSet.TwistAmplitude,
                        TwistDistortion = this.ParameterSet.HairParameterSet.TwistDistortion,
                        DivisionCount = this.ParameterSet.HairParameterSet.DivisionCount,
                        CrossSection = this.ParameterSet.HairParameterSet.CrossSection,
                        HairWidthCurveId = this.ParameterSet.HairParameterSet.HairWidthCurveId,
                    },
                },
                ControlPoints = this.ControlPoints.Select(c => c.CloneSpecificDeep()).ToList(),
            };
        }
    }
}
