/*
 * Holds the hair parameters shared by a brush hair group: position offsets, width and thickness
 * scales, twist settings, a division count, a cross section and a width-curve id. It deep-copies
 * itself and round-trips through its protobuf message field by field. BrushHair.FitToGuide adds
 * this group's position offsets to each strand's own offsets and UVs, and BrushHair.Smooth passes
 * the set on for UV de-offsetting.
 */
using UnityEngine;
using CyveZo.Protobuf;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class BrushHairGroupHairParameterSet :
        IProtobufConvertibleObject<CyveZo.Protobuf.Specifics.BrushHairGroupHairParameterSet>
    {
        /// <summary>
        /// In FitToGuide, one unit of X offset turns a strand a full 360 degrees around the
        /// cylinder, and the Y offset is added directly to the height parameter.
        /// </summary>
        public float PositionOffsetX { get; set; }
        public float PositionOffsetY { get; set; }
        public float WidthScale { get; set; }
        public float ThicknessScale { get; set; }
        public float TwistAmplitude { get; set; }
        public float TwistDistortion { get; set; }
        public int DivisionCount { get; set; }
        public CrossSection CrossSection { get; set; }
        public string HairWidthCurveId { get; set; }


        /// <summary>
        /// CrossSection is assigned directly rather than cloned, and the other properties are
        /// numbers or a string.
        /// </summary>
        public BrushHairGroupHairParameterSet CloneSpecificDeep()
        {
            return new BrushHairGroupHairParameterSet
            {
                PositionOffsetX = PositionOffsetX,
                PositionOffsetY = PositionOffsetY,
                WidthScale = WidthScale,
                ThicknessScale = ThicknessScale,
                TwistAmplitude = TwistAmplitude,
                TwistDistortion = TwistDistortion,
                DivisionCount = DivisionCount,
                CrossSection = CrossSection,
                HairWidthCurveId = HairWidthCurveId,
            };
        }


        public CyveZo.Protobuf.Specifics.BrushHairGroupHairParameterSet ToProtobuf()
        {
            return new CyveZo.Protobuf.Specifics.BrushHairGroupHairParameterSet
            {
                PositionOffsetX = PositionOffsetX,
                PositionOffsetY = PositionOffsetY,
                WidthScale = WidthScale,
                ThicknessScale = ThicknessScale,
                TwistAmplitude = TwistAmplitude,
                TwistDistortion = TwistDistortion,
                DivisionCount = DivisionCount,
                CrossSection = CrossSection.ToProtobuf(),
                HairWidthCurveId = HairWidthCurveId,
            };
        }

        /// <summary>
        /// Every field is read as stored, with no branch on schemaVersion. CrossSection is rebuilt
        /// through ToObject.
        /// </summary>
        public void FromProtobuf(int schemaVersion, CyveZo.Protobuf.Specifics.BrushHairGroupHairParameterSet serialized)
        {
            PositionOffsetX = serialized.PositionOffsetX;
            PositionOffsetY = serialized.PositionOffsetY;
            WidthScale = serialized.WidthScale;
            ThicknessScale = serialized.ThicknessScale;
            TwistAmplitude = serialized.TwistAmplitude;
            TwistDistortion = serialized.TwistDistortion;
            DivisionCount = serialized.DivisionCount;
            CrossSection = serialized.CrossSection.ToObject();
            HairWidthCurveId = serialized.HairWidthCurveId;
        }
    }
}
