/*
 * Holds one procedural hair's overrides of its group's hair shape values. Each field is nullable
 * and is copied unchanged through cloning and protobuf conversion, so an unset override stays
 * unset in both directions. Cross section uses the optional conversion helpers for the same
 * reason.
 */
using CyveZo.Common.Types;
using CyveZo.Protobuf;
using CyveZo.Protobuf.Specifics;

namespace CyveZo.Common.SpecificTypes
{
    using Protobuf = CyveZo.Protobuf.Specifics.ProceduralHairHairParameterSet;

    /// <summary>
    /// ランダムな形状の子HairGroupletの中にある、Hairのパラメータセットです。nullを代入した場合、親のHairにあるパラメータを優先します。
    /// <para>HairParameterSetの上書き用のパラメータです</para>
    /// </summary>
    public sealed class ProceduralHairHairParameterSet : IProtobufConvertibleObject<Protobuf>
    {
        public float? WidthScale { get; set; }
        public float? ThicknessScale { get; set; }
        public float? TwistAmplitude { get; set; }
        public float? TwistDistortion { get; set; }
        public int? DivisionCount { get; set; }
        public CrossSection? CrossSection { get; set; }
        /// <summary>
        /// <para>HairParameterSetと同一であっても上書き用のパラメータが入っている場合があります</para>
        /// </summary>
        public string HairWidthCurveId { get; set; }
        public ProceduralHairHairParameterSet CloneSpecificDeep()
        {
            return new ProceduralHairHairParameterSet()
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

        /// <summary>
        /// Nullable values are assigned straight to the message fields, so a null WidthScale is
        /// passed on as null and not turned into 0. An override of 0.5 is written as 0.5.
        /// </summary>
        public Protobuf ToProtobuf()
        {
            return new Protobuf()
            {
                WidthScale = WidthScale,
                ThicknessScale = ThicknessScale,
                TwistAmplitude = TwistAmplitude,
                TwistDistortion = TwistDistortion,
                DivisionCount = DivisionCount,
                CrossSection = CrossSection.ToOptionalProtobuf(),
                HairWidthCurveId = HairWidthCurveId,
            };
        }

        /// <summary>
        /// Every field is overwritten from the message, so no override from a previous state
        /// survives a load.
        /// </summary>
        public void FromProtobuf(int schemaVersion, Protobuf serialized)
        {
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
