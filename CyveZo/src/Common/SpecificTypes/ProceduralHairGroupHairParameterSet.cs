/*
 * Holds the group-wide hair shape values for procedural hair groups: width and thickness scale,
 * twist, division count, cross section and a width curve id. It copies them to and from protobuf
 * field by field. Every value is required here, unlike the nullable per-hair overrides in
 * ProceduralHairHairParameterSet.
 */
using CyveZo.Common.Types;
using CyveZo.Protobuf;
using CyveZo.Protobuf.Specifics;

namespace CyveZo.Common.SpecificTypes
{
    using Protobuf = CyveZo.Protobuf.Specifics.ProceduralHairGroupHairParameterSet;

    /// <summary>
    /// ランダムな形状の子HairGroupletに対するHairに関するパラメータセットです
    /// </summary>
    public sealed class ProceduralHairGroupHairParameterSet : IProtobufConvertibleObject<Protobuf>
    {
        public float WidthScale { get; set; }
        public float ThicknessScale { get; set; }
        public float TwistAmplitude { get; set; }
        public float TwistDistortion { get; set; }
        public int DivisionCount { get; set; }
        public CrossSection CrossSection { get; set; }
        /// <summary>
        /// Refers to a curve held elsewhere. CloneSpecificDeep copies only this id, so clones share
        /// the curve, while ProceduralHairGroup.Duplicate deep-copies the curve and stores the new
        /// id.
        /// </summary>
        public string HairWidthCurveId { get; set; }
        public ProceduralHairGroupHairParameterSet CloneSpecificDeep()
        {
            return new ProceduralHairGroupHairParameterSet()
            {
                WidthScale = WidthScale,
                ThicknessScale = ThicknessScale,
                TwistAmplitude = TwistAmplitude,
                TwistDistortion = TwistDistortion,
                DivisionCount = DivisionCount,
                CrossSection = CrossSection,
                HairWidthCurveId = HairWidthCurveId,
            };
        }

        public Protobuf ToProtobuf()
        {
            return new Protobuf()
            {
                WidthScale = WidthScale,
                ThicknessScale = ThicknessScale,
                TwistAmplitude = TwistAmplitude,
                TwistDistortion = TwistDistortion,
                DivisionCount = DivisionCount,
                CrossSection = CrossSection.ToProtobuf(),
                HairWidthCurveId = HairWidthCurveId,
            };
        }

        public void FromProtobuf(int schemaVersion, Protobuf serialized)
        {
            WidthScale = serialized.WidthScale;
            ThicknessScale = serialized.ThicknessScale;
            TwistAmplitude = serialized.TwistAmplitude;
            TwistDistortion = serialized.TwistDistortion;
            DivisionCount = serialized.DivisionCount;
            // CrossSection goes through its ToObject and ToProtobuf conversion pair; the other
            // values are stored as they are.
            CrossSection = serialized.CrossSection.ToObject();
            HairWidthCurveId = serialized.HairWidthCurveId;
        }
    }
}
