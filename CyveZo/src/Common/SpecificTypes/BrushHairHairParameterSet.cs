
/*
 * Carries per-hair shape settings in which every value is nullable, and null means the value is
 * not set. CloneSpecificDeep copies each property, ToProtobuf writes them into the protobuf
 * message, and FromProtobuf reads them back. Only CrossSection needs a conversion, which goes
 * through the optional helpers in CrossSectionExtension.
 */
namespace CyveZo.Common.SpecificTypes
{   
    public sealed class BrushHairHairParameterSet : IProtobufConvertibleObject<Protobuf.Specifics.BrushHairHairParameterSet>
    {
        public float? PositionOffsetX { get; set; }
        public float? PositionOffsetY { get; set; }
        public float? WidthScale { get; set; }
        public float? ThicknessScale { get; set; }
        public float? TwistAmplitude { get; set; }
        public float? TwistDistortion { get; set; }
        public int? DivisionCount { get; set; }
        public CrossSection? CrossSection { get; set; }
        public string HairWidthCurveId { get; set; }

        /// <summary>
        /// All members are nullable value types or a string, so a member-wise copy gives an
        /// independent clone.
        /// </summary>
        public BrushHairHairParameterSet CloneSpecificDeep()
        {
            return new BrushHairHairParameterSet
            {
                PositionOffsetX = PositionOffsetX,
                PositionOffsetY = PositionOffsetY,
                WidthScale = WidthScale,
                ThicknessScale = ThicknessScale,
                TwistAmplitude = TwistAmplitude,
                TwistDistortion = TwistDistortion,
                DivisionCount = DivisionCount,
                CrossSection = CrossSection,
                HairWidthCurveId = HairWidthCurveId
            };
        }

        /// <summary>
        /// A null CrossSection becomes an optional message with its body cleared rather than a null
        /// field, and ToOptionalObject maps that back to null.
        /// </summary>
        public Protobuf.Specifics.BrushHairHairParameterSet ToProtobuf()
        {
            return new Protobuf.Specifics.BrushHairHairParameterSet
            {
                PositionOffsetX = PositionOffsetX,
                PositionOffsetY = PositionOffsetY,
                WidthScale = WidthScale,
                ThicknessScale = ThicknessScale,
                TwistAmplitude = TwistAmplitude,
                TwistDistortion = TwistDistortion,
                DivisionCount = DivisionCount,
                CrossSection = CrossSection.ToOptionalProtobuf(),
                HairWidthCurveId = HairWidthCurveId
            };
        }

         /// <summary>
         /// CrossSection comes back null when the optional message is missing or its body is unset;
         /// an unknown cross-section value throws InvalidOperationException.
         /// </summary>
         public void FromProtobuf(int schemaVersion, Protobuf.Specifics.BrushHairHairParameterSet serialized)
        {
            PositionOffsetX = serialized.PositionOffsetX;
            PositionOffsetY = serialized.PositionOffsetY;
            WidthScale = serialized.WidthScale;
            ThicknessScale = serialized.ThicknessScale;
            TwistAmplitude = serialized.TwistAmplitude;
            TwistDistortion = serialized.TwistDistortion;
            DivisionCount = serialized.DivisionCount;
            CrossSection = serialized.CrossSection.ToOptionalObject();
            HairWidthCurveId = serialized.HairWidthCurveId;
        }
    }
}
