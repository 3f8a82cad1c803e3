/*
 * Builds default hair parameter sets for brush-drawn and procedural hair at two levels: whole
 * groups and single hairs. Each composite factory calls the smaller factories for its texture,
 * hair, guide and form parts, so every nested object in a result is newly built on that call.
 * Procedural groups differ from brush groups in carrying a form parameter set, and their group
 * hair set sets no position offsets. Material references and width curve ids come from the caller
 * and are stored exactly as given.
 */
using CyveZo.Common.Types;
using CyveZo.Protobuf;

namespace CyveZo.Common.SpecificTypes
{
    /// <summary>
    /// Factory for default hair parameter sets; each call returns fresh objects so callers may edit
    /// them without sharing state.
    /// </summary>
    public static class HairDefaultUtil
    {
        /// <summary>
        /// The group texture is stretched 1.8 times along its width, with no height distortion and
        /// no horizontal offset.
        /// </summary>
        public static HairGroupTextureParameterSet HairGroupTextureParameterSet()
        {
            return new HairGroupTextureParameterSet
            {
                TextureWidthScale = 1.8f,
                TextureHeightDistortion = 0f,
                TextureOffsetX = 0f
            };
        }

        /// <summary>
        /// Per-group defaults: unit width and thickness scales, no twist, 20 divisions and a
        /// diamond cross-section.
        /// </summary>
        public static BrushHairGroupHairParameterSet BrushHairGroupHairParameterSet(string hairWidthCurveId)
        {
            // These values match ProceduralHairGroupHairParameterSet except that this set also
            // sets the X and Y position offsets to zero, so a default change made in one should be
            // weighed for the other.
            return new BrushHairGroupHairParameterSet
            {
                PositionOffsetX = 0f,
                PositionOffsetY = 0f,
                WidthScale = 1f,
                ThicknessScale = 1f,
                TwistAmplitude = 0f,
                TwistDistortion = 0f,
                DivisionCount = 20,
                CrossSection = CrossSection.Diamond,
                HairWidthCurveId = hairWidthCurveId,
            };
        }

        /// <summary>
        /// Reset flags are left false, the bool default, so a new guide keeps its position,
        /// rotation and scale.
        /// </summary>
        public static GuideParameterSet GuideParameterSet()
        {
            // The guide starts at height 0.4 with a 0.01 offset, fully fitted at the front (1) and
            // not fitted at the sides (0).
            return new GuideParameterSet
            {
                Height = 0.4f,
                Offset = 0.01f,
                FrontFitness = 1f,
                SideFitness = 0f,
            };
        }

        /// <summary>
        /// The set is composed from three factories; materialId and hairWidthCurveId are stored
        /// unchanged, so a null argument is carried into the result rather than replaced.
        /// </summary>
        public static BrushHairGroupParameterSet BrushHairGroupParameterSet(HairMaterialReference materialId, string hairWidthCurveId) =>
            new BrushHairGroupParameterSet
            {
                HairMaterialReference = materialId,
                TextureParameterSet = HairGroupTextureParameterSet(),
                HairParameterSet = BrushHairGroupHairParameterSet(hairWidthCurveId),
                GuideParameterSet = GuideParameterSet(),
            };

        /// <summary>
        /// No fields are set here, so the result holds whatever defaults HairTextureParameterSet
        /// itself declares.
        /// </summary>
        public static HairTextureParameterSet HairTextureParameterSet()
        {
            return new HairTextureParameterSet();
        }

        /// <summary>
        /// ブラシ専用
        /// </summary>
        public static BrushHairHairParameterSet BrushHairHairParameterSet()
        {
            // Width 0.06 and thickness 0.05 are the same numbers used in
            // ProceduralHairHairParameterSet; changing only one makes brush and procedural single
            // hairs start at different sizes.
            return new BrushHairHairParameterSet
            {
                WidthScale = 0.06f,
                ThicknessScale = 0.05f,
            };
        }

        /// <summary>
        /// Unlike the group set, no guide set is attached, and the texture uses the single-hair
        /// texture type rather than the group one.
        /// </summary>
        public static BrushHairParameterSet BrushHairParameterSet(HairMaterialReference materialId)
        {
            return new BrushHairParameterSet
            {
                HairMaterialReference = materialId,
                TextureParameterSet = HairTextureParameterSet(),
                HairParameterSet = BrushHairHairParameterSet(),
            };
        }

        internal static ProceduralHairGroupHairParameterSet ProceduralHairGroupHairParameterSet(string hairWidthCurveId)
        {
            // A new group gets unit width and thickness scales, no twist, 20 divisions and a
            // diamond cross-section, the same as a brush group.
            return new ProceduralHairGroupHairParameterSet()
            {
                WidthScale = 1f,
                ThicknessScale = 1f,
                TwistAmplitude = 0f,
                TwistDistortion = 0f,
                DivisionCount = 20,
                CrossSection = CrossSection.Diamond,
                HairWidthCurveId = hairWidthCurveId,
            };
        }

        /// <summary>
        /// A new procedural group grows 6 hairs over a 90 degree span starting at angle 0.
        /// </summary>
        internal static ProceduralFormParameterSet ProceduralFormParameterSet()
        {
            // The parting defaults to zero length with an angle of 100 and a bias of 0.3, and the
            // flow curve point sits at t 0.6; jitter, curliness and the other flow values start at
            // zero.
            return new ProceduralFormParameterSet()
            {
                Length = 1f,
                AngleFrom = 0f,
                AngleWidth = 90f,
                UvCenterX = 0f,
                UvCenterY = 0f,
                HairCount = 6,
                GrowFrom = 0f,
                ThicknessJitterAmplitude = 0f,
                ThicknessJitterFrequency = 0f,
                ThicknessJitterShift = 0f,
                PartingLength = 0f,
                PartingAngle = 100f,
                PartingBias = 0.3f,
                TipsCurliness = 0f,
                FlowDirection = 0f,
                FlowConvergence = 0f,
                FlowCurvePointDiff = 0f,
                FlowCurvePointT = 0.6f,
            };
        }

        internal static ProceduralHairGroupParameterSet ProceduralHairGroupParameterSet(HairMaterialReference materialId, string hairWidthCurveId)
        {
            // The texture and guide parts come from the same factories that brush groups use, so
            // editing those defaults affects both kinds of group.
            return new ProceduralHairGroupParameterSet
            {
                HairMaterialReference = materialId,
                TextureParameterSet = HairGroupTextureParameterSet(),
                HairParameterSet = ProceduralHairGroupHairParameterSet(hairWidthCurveId),
                GuideParameterSet = GuideParameterSet(),
                ProceduralFormParameterSet = ProceduralFormParameterSet(),
            };
        }

        internal static ProceduralHairHairParameterSet ProceduralHairHairParameterSet()
        {
            return new ProceduralHairHairParameterSet()
            {
                WidthScale = 0.06f,
                ThicknessScale = 0.05f,
            };
        }

        /// <summary>
        /// hairWidthId is accepted but not used by the built parameter set.
        /// </summary>
        internal static ProceduralHairParameterSet ProceduralHairParameterSet(HairMaterialReference materialId = null, string hairWidthId = null)
        {
            // Both parameters default to null, so calling with no arguments gives a set whose
            // material reference is null.
            return new ProceduralHairParameterSet
            {
                HairMaterialReference = materialId,
                TextureParameterSet = HairTextureParameterSet(),
                HairParameterSet = ProceduralHairHairParameterSet(),
            };
        }
    }
}
